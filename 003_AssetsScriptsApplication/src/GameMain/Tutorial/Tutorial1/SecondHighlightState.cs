/*
 * Second highlight step of tutorial 1: it collects seven grid cells in a fixed order and passes
 * them to SecondSwipeState.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    public class SecondHighlightState  : TutorialHighlightState
    {
        public override void InitializeTarget()
        {
            targetList.Clear();
            var discGridController = GameMainManager.GetInstance().DiscGridController;
            // The cells are added in this sequence, (5,5), (6,6), (6,5), (6,4), (5,3), (4,2),
            // (3,1), and the list keeps that order when it is passed on. Any path drawn from the
            // list follows the same order.
            targetList.Add(discGridController.GetCellByIndex(5,5));
            targetList.Add(discGridController.GetCellByIndex(6,6));
            targetList.Add(discGridController.GetCellByIndex(6,5));
            targetList.Add(discGridController.GetCellByIndex(6,4));
            targetList.Add(discGridController.GetCellByIndex(5,3));
            targetList.Add(discGridController.GetCellByIndex(4,2));
            targetList.Add(discGridController.GetCellByIndex(3,1));
        }

        public override void StepNextState()
        {
            ChangeState<SecondSwipeState>(targetList);
        }
    }
}
