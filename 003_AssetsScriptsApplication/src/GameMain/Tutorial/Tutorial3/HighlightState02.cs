/*
 * Picks five cells for tutorial 3's second move and passes the same list on to SwipeState02.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    public class HighlightState02 : TutorialHighlightState
    {
        public HighlightState02 () : base ()
        {
        }

        public override void InitializeTarget ()
        {
            targetList.Clear ();

            var gridController = GameMainManager.GetInstance ().DiscGridController;
            // Cells (2, 4) to (6, 4) are added in this order. OnMouseDown accepts a press only on
            // the first, (2, 4), so reordering changes which cell the player must touch.
            targetList.Add (gridController.GetCellByIndex (2, 4));
            targetList.Add (gridController.GetCellByIndex (3, 4));
            targetList.Add (gridController.GetCellByIndex (4, 4));
            targetList.Add (gridController.GetCellByIndex (5, 4));
            targetList.Add (gridController.GetCellByIndex (6, 4));
        }

        public override void StepNextState ()
        {
            ChangeState<SwipeState02> (targetList);
        }
    }
}
