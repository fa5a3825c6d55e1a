/*
 * Picks three cells for tutorial 6's move and passes the same list on to FirstSwipeState.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial6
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
            // Only three cells, (3, 7) to (5, 7), are targeted here. OnMouseDown accepts a press
            // only on the first one, (3, 7).
            targetList.Add (gridController.GetCellByIndex (3, 7));
            targetList.Add (gridController.GetCellByIndex (4, 7));
            targetList.Add (gridController.GetCellByIndex (5, 7));
        }

        public override void StepNextState ()
        {
            ChangeState<FirstSwipeState> (targetList);
        }
    }
}
