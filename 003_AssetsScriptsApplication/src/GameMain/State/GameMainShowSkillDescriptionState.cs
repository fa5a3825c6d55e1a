/*
 * Shows the description for the unit index passed in, keeps the stage timer running while it is
 * shown, and hides it and returns to idle when the press is released.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainShowSkillDescriptionState : StateMachine
    {
        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter(obj);

            GameMainManager.GetInstance().UnitUIManager.ShowDescription((int) obj);
        }

        private void Update()
        {
            // Calls UpdateTime with true every frame while the description is open, whereas the
            // tap and skill states pass false.
            GameMainManager.GetInstance().StageManager.UpdateTime(true);
        }

        /// <summary>
        /// The method name matches the "OnMouseUp" event that GameMainState raises on release.
        /// </summary>
        void OnMouseUp()
        {
            GameMainManager.GetInstance().UnitUIManager.HideDescription();
            ChangeState<GameMainIdleState>();
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
