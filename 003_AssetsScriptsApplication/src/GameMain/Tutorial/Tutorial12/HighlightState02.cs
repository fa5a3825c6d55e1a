/*
 * Second highlight step of tutorial 12: it collects cells (3,6), (4,6) and (5,6) and passes the
 * list to SwipeState02.
 */
using Assets.Scripts.Application.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class HighlightState02 : TutorialHighlightState
    {
        public override void InitializeTarget()
        {
            // Clearing the list stops earlier targets from carrying over into this step.
            targetList.Clear();
            var discGridController = GameMainManager.GetInstance().DiscGridController;
            targetList.Add(discGridController.GetCellByIndex(3, 6));
            targetList.Add(discGridController.GetCellByIndex(4, 6));
            targetList.Add(discGridController.GetCellByIndex(5, 6));
        }

        public override void StepNextState()
        {
            ChangeState<SwipeState02>(targetList);
        }
    }
}
