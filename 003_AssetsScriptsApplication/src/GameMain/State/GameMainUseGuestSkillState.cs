/*
 * Plays the guest skill pop-up and, once its coroutine finishes, replaces this state with the idle
 * state under the same parent; stage time is updated every frame in the meantime.
 */
using System.Collections;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainUseGuestSkillState : global::Assets.Scripts.Application.GameMain.StateMachine
    {
        public GameMainUseGuestSkillState() {}

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            this.StartCoroutine(this.UseGuestSkillRoutine());
        }

        void Update()
        {
            GameMainManager.GetInstance().StageManager.UpdateTime(true);
        }

        IEnumerator UseGuestSkillRoutine()
        {
            yield return StartCoroutine(GameMainManager.GetInstance().GuestUIController.PopSkill());
            this.ChangeState<GameMainIdleState>();
        }
    }
}
