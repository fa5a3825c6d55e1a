/*
 * First highlight step of tutorial 1: it collects five grid cells, from (2,5) through (6,5), and
 * hands that list to FirstSwipeState.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    public class FirstHighlightState  : TutorialHighlightState
    {
        public override void InitializeTarget()
        {
            // Clearing first keeps the list at exactly five cells if this state is entered again.
            targetList.Clear();
            var discGridController = GameMainManager.GetInstance().DiscGridController;
            targetList.Add(discGridController.GetCellByIndex(2,5));
            targetList.Add(discGridController.GetCellByIndex(3,5));
            targetList.Add(discGridController.GetCellByIndex(4,5));
            targetList.Add(discGridController.GetCellByIndex(5,5));
            targetList.Add(discGridController.GetCellByIndex(6,5));
        }

        public override void StepNextState()
        {
            // The same list instance goes to the swipe state, so both states work with the same
            // cells.
            ChangeState<FirstSwipeState>(targetList);
        }
    }
}
