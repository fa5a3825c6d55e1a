/*
 * Third highlight step of tutorial 12: it collects cells (2,7), (2,6) and (1,6) in that order and
 * passes them to SwipeState03.
 */
using Assets.Scripts.Application.Tutorial;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class HighlightState03 : TutorialHighlightState
    {
        public override void InitializeTarget()
        {
            // The list is cleared first so it holds only these three cells.
            targetList.Clear();
            var discGridController = GameMainManager.GetInstance().DiscGridController;
            targetList.Add(discGridController.GetCellByIndex(2, 7));
            targetList.Add(discGridController.GetCellByIndex(2, 6));
            targetList.Add(discGridController.GetCellByIndex(1, 6));
        }

        public override void StepNextState()
        {
            ChangeState<SwipeState03>(targetList);
        }
    }
}
