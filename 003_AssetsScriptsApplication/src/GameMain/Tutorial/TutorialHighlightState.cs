/*
 * Base for steps that highlight target cells and wait for a press on the first one. On entry it
 * fills targetList through InitializeTarget and shows the mask. Only in the mask's callback does
 * it allow presses, highlight the cells and start the moving finger.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
    public class TutorialHighlightState : TutorialStateBase
    {
        private bool shown;

        protected List<CellController> targetList = new List<CellController>();

        public TutorialHighlightState () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            base.OnStateEnter ();
            InitializeTarget ();
            shown = false;
            TutorialCanvasController.ShowMask (() => {
                shown = true;
                TutorialCanvasController.HighlightCells (true, targetList);
                TutorialCanvasController.StartShowMoveFinger (targetList);
            });
        }

        public void OnMouseDown()
        {
            // なぜかヒットしても最初のセルを返却することがあるので、targetかどうかの判定をしている
            var hit = (GetRootStateMachine () as GameMainState).FindHit ();
            // First() throws on an empty list, so each subclass must add at least one cell in
            // InitializeTarget.
            if (shown && hit != null && targetList.First () == hit) {
                hit.Select (1.5f);
                TutorialCanvasController.StopMoveFinger ();
                StepNextState ();
            }
        }

        public virtual void InitializeTarget ()
        {
        }
    }
}
