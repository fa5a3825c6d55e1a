/*
 * Acts as the root game state: it turns raw mouse or touch input into named events and tracks the
 * screen orientation. While a press is held, it also traces a path of connectable cells on the
 * background and mirrors that path as connect lines. Each frame, when the game is not paused, a
 * press clears the path and raises the down event, and holding raises the held event and extends
 * the path. Release raises the up event. Other states control the path through
 * ToggleBackgroundSwipe, the load mask through ToggleInitialLoadMask, and the fail flow through
 * OnLevelFail.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainState : StateMachine
    {
        /// <summary>
        /// Replaced on entry with the wrapper from GameMainManager, whatever was assigned in the
        /// inspector.
        /// </summary>
        [SerializeField]
        protected InputWrapper input;

        /// <summary>
        /// Shown on entry. GameMainRoundStartState hides it once the board is filled.
        /// </summary>
        [SerializeField]
        GameObject initialLoadMask;

        protected const string MouseDownEventName = "OnMouseDown";
        protected const string MouseButtonEventName = "OnMouseButton";
        protected const string RightMouseDownEventName = "OnRightMouseButtonDown";
        protected const string RightMouseButtonEventName = "OnRightMouseButton";
        protected const string MouseUpEventName = "OnMouseUp";

        ScreenOrientation lastOrientation;

        /// <summary>
        /// When false, FindCellInBackground ignores all hits. The level bonus and level fail states
        /// set it to false.
        /// </summary>
        bool enableBackgroundSwipe = true;

        /// <summary>
        /// The background swipe path, in order. Neighbouring entries passed the IsConnectable check
        /// when they were added.
        /// </summary>
        List<CellController> backGroundTapList = new List<CellController>();

        protected override void OnStateEnter()
        {
            // Records the orientation on entry, so the first Update does not report a change.
            lastOrientation = Screen.orientation;
            base.OnStateEnter();
            ToggleInitialLoadMask(true);
            input = GameMainManager.GetInstance().InputWrapper;
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }

        public void ToggleBackgroundSwipe(bool toggle)
        {
            enableBackgroundSwipe = toggle;
        }

        public void ToggleInitialLoadMask(bool toggle)
        {
            initialLoadMask.SetActive(toggle);
        }

        private void Update()
        {
            if (!GameMainManager.GetInstance().IsPause)
            {
                if (MouseButtonDown())
                {
                    // A new press drops the previous background path before the down event goes
                    // out.
                    EndFindCellInBackground();
                    CallEvent(MouseDownEventName);
                }

                if (MouseButton())
                {
                    CallEvent(MouseButtonEventName);
                    // The held event is raised before the path is extended for this frame.
                    FindCellInBackground();
                }

                if (MouseButtonUp())
                {
                    CallEvent(MouseUpEventName);
                }
            }

            // Orientation is checked even while paused, and lastOrientation is updated every
            // frame, so each change raises "OnChangeOrientation" once.
            if (lastOrientation != Screen.orientation)
            {
                CallEvent("OnChangeOrientation");
            }

            lastOrientation = Screen.orientation;
        }

        /// <summary>
        /// Unlike MouseButton, on a device this counts only the Moved touch phase and not
        /// Stationary.
        /// </summary>
        bool MouseButtonPress()
        {
            // The editor reads mouse flags, while a device reads the wrapper's touch phase. With
            // no touch, the result is false.
            if (UnityEngine.Application.isEditor)
            {
                return input.MouseButton;
            }
            else
            {
                if (input.TouchCount > 0)
                {
                    return input.TouchPhase == TouchPhase.Moved;
                }
            }
            return false;
        }

        bool MouseButtonDown()
        {
            if (UnityEngine.Application.isEditor)
            {
                return input.MouseButtonDown;
            }
            else
            {
                if (input.TouchCount > 0)
                {
                    return input.TouchPhase == TouchPhase.Began;
                }
            }
            return false;
        }

        bool MouseButton()
        {
            if (UnityEngine.Application.isEditor)
            {
                return input.MouseButton;
            }
            else
            {
                if (input.TouchCount > 0)
                {
                    // Both Moved and Stationary count as held, so a finger resting in place still
                    // raises the held event.
                    return input.TouchPhase == TouchPhase.Moved || input.TouchPhase == TouchPhase.Stationary;
                }
            }
            return false;
        }

        /// <summary>
        /// Outside the editor both right-button helpers always return false.
        /// </summary>
        bool MouseButtonRight()
        {
            if (UnityEngine.Application.isEditor)
            {
                return input.MouseButtonRight;
            }
            else
            {
                // MEMO: 実機では使われない
            }
            return false;
        }

        bool MouseButtonRightDown()
        {
            if (UnityEngine.Application.isEditor)
            {
                return input.MouseButtonRightDown;
            }
            else
            {
                // MEMO: 実機では使われない
            }
            return false;
        }

        bool MouseButtonUp()
        {
            if (UnityEngine.Application.isEditor)
            {
                return input.MouseButtonUp;
            }
            else
            {
                if (input.TouchCount > 0)
                {
                    return input.TouchPhase == TouchPhase.Ended;
                }
            }
            return false;
        }

        public CellController FindHit()
        {
            Vector3 position = Vector3.zero;
            // In ghost mode the input position is used directly as a world position. Otherwise it
            // is converted through the main camera, after subtracting the camera's position.
            if (input.IsGhostMode)
            {
                position = input.mousePosition;
            }
            else
            {
                position = Camera.main.ScreenToWorldPoint(input.mousePosition - Camera.main.transform.position);
            }

            // The result can be null when no cell lies at that position, and FindCellInBackground
            // checks for that.
            return GameMainManager.GetInstance().DiscGridController.GetCellFromPosition(position);
        }

        public List<CellController> BackGroundTapList
        {
            get { return backGroundTapList; }
        }

        public void FindCellInBackground()
        {
            if (!enableBackgroundSwipe)
            {
                return;
            }

            var cell = FindHit();

            // Misses and cells whose behaviour is not tappable leave the path unchanged.
            if (cell == null || !cell.Behaviour.Tappable())
            {
                return;
            }

            if (backGroundTapList.Count > 0)
            {
                var last = backGroundTapList.Last();

                // Every move onto a cell, backtracking included, must be connectable to the
                // current last cell.
                if (!GameMainManager.GetInstance().DiscController.IsConnectable(last, cell))
                {
                    return;
                }
            }

            // A new cell is appended along with a background line. Moving back onto the
            // second-to-last cell removes the last one. For example, with [A,B,C], touching B
            // gives [A,B], touching A changes nothing, and staying on C changes nothing.
            if (!backGroundTapList.Contains(cell))
            {
                backGroundTapList.Add(cell);
                GameMainManager.GetInstance().DiscController.ConnectLineManager.AddConnectLineOnBackground(cell);
            }
            else if (backGroundTapList.IndexOf(cell) == (backGroundTapList.Count - 2))
            {
                backGroundTapList.RemoveAt(backGroundTapList.Count - 1);
                GameMainManager.GetInstance().DiscController.ConnectLineManager.RemoveConnectLineOnBackground();
            }
        }

        public void EndFindCellInBackground()
        {
            // Clears the path and its background lines together, so the two stay in step.
            backGroundTapList.Clear();
            GameMainManager.GetInstance().DiscController.ConnectLineManager.ClearConnectLineOnBackground();
        }

        public void OnClickButton(string message)
        {
            CallEvent(message);
        }

        public void OnLevelFail()
        {
            // Infinite mode ignores the fail event, so the round continues.
            if (GameMainManager.GetInstance().InfiniteMode)
            {
                return;
            }

            // GameMainShuffleState reaches this method by raising "OnLevelFail" on this root state
            // machine.
            ChangeSubState<GameMainLevelFailState>();
        }
    }
}
