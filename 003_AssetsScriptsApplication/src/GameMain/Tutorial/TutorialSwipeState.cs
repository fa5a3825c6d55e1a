/*
 * Runs the tutorial's swipe step: entry takes the cells to connect and starts a line and a count
 * of 1 at the first cell, then releasing the button either moves on or clears the line and returns
 * to the previous state, as does pausing the app.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
    public class TutorialSwipeState : TutorialStateBase
    {
        protected List<CellController> targetList;

        public TutorialSwipeState()
        {
        }

        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();
            nextIndex = 1;
            // obj must be a non-empty List<CellController>, otherwise as yields null or First
            // throws.
            targetList = obj as List<CellController>;
            ConnectLineManager.AddConnectLine(targetList.First());
            ChainCountController.ShowCount(1, targetList.First().transform.position);
        }

        public void OnMouseButton()
        {
            CheckConnect(targetList);
        }

        public void OnMouseUp()
        {
            // With three target cells, nextIndex must have reached 3 from the 1 set on entry.
            if (nextIndex == targetList.Count)
            {
                TutorialCanvasController.HighlightCells(false, null);
                TutorialCanvasController.HideMask(null);
                StepNextState();
            }
            else
            {
                ConnectLineManager.ClearConnectLine();
                BackLastState();
            }
        }

        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                ConnectLineManager.ClearConnectLine();
                BackLastState();
            }
        }
    }
}
