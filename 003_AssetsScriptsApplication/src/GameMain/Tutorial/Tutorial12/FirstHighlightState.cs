/*
 * Tutorial 12's first highlight step: it collects cells (3,7), (4,7) and (5,7) and passes them to
 * FirstSwipeState.
 */
using Assets.Scripts.Application.Tutorial;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class FirstHighlightState : TutorialHighlightState
    {
        public override void InitializeTarget()
        {
            // The list is cleared first so that entering again does not add the three cells twice.
            targetList.Clear();
            var discGridController = GameMainManager.GetInstance().DiscGridController;
            targetList.Add(discGridController.GetCellByIndex(3, 7));
            targetList.Add(discGridController.GetCellByIndex(4, 7));
            targetList.Add(discGridController.GetCellByIndex(5, 7));
        }

        public override void StepNextState()
        {
            ChangeState<FirstSwipeState>(targetList);
        }
    }
}
