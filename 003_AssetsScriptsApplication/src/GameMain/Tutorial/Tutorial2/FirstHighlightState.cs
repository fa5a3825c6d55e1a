/*
 * Picks the five cells for tutorial 2's first move and passes the same list on to FirstSwipeState.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    public class FirstHighlightState : TutorialHighlightState
    {
        public FirstHighlightState () : base ()
        {
        }

        public override void InitializeTarget ()
        {
            targetList.Clear ();

            var gridController = GameMainManager.GetInstance ().DiscGridController;
            // Order matters here. TutorialHighlightState.OnMouseDown accepts a press only on the
            // first entry, so cell (2, 5) is the one the player must touch.
            targetList.Add (gridController.GetCellByIndex (2, 5));
            targetList.Add (gridController.GetCellByIndex (3, 5));
            targetList.Add (gridController.GetCellByIndex (4, 5));
            targetList.Add (gridController.GetCellByIndex (5, 5));
            targetList.Add (gridController.GetCellByIndex (6, 5));
        }

        public override void StepNextState ()
        {
            ChangeState<FirstSwipeState> (targetList);
        }
    }
}
