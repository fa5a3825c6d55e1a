/*
 * Samples mouse and touch state once per frame into fields that callers read through the
 * properties. Update copies from Unity's Input only while ghost mode is off. With ghost mode on,
 * the fields keep whatever OverrideInput or ReleaseInput last wrote, so other code can drive the
 * same properties. OverrideInput maps a touch phase onto the left-button flags, and ReleaseInput
 * clears every flag.
 */
using UnityEngine;
namespace Assets.Scripts.Application
{
    public class InputWrapper : MonoBehaviour
    {
        /// <summary>
        /// Used to disable the InputWrapper and use the OverrideInput and ReleaseInput methods instead.
        /// </summary>
        [SerializeField]
        private bool
            isGhostMode;

        private int
            touchCount;

        private TouchPhase
            phase;

        private bool
            mouseButton;

        private bool
            mouseButtonRight;

        private bool
            mouseButtonRightDown;

        private bool 
            mouseButtonDown;

        private bool
            mouseButtonUp;

        private Vector3
            _mousePosition;

        public bool IsGhostMode { get { return isGhostMode; } set { isGhostMode = value; } }
        public int TouchCount { get { return touchCount; } }
        public TouchPhase TouchPhase { get { return phase; } }
        public bool MouseButton { get { return mouseButton; } }
        public bool MouseButtonRight { get { return mouseButtonRight; } }
        public bool MouseButtonRightDown { get { return mouseButtonRightDown; } }
        public bool MouseButtonDown { get { return mouseButtonDown; } }
        public bool MouseButtonUp { get { return mouseButtonUp; } }
        public Vector3 mousePosition { get { return _mousePosition; } }

#region InputWrapper

        private void Update()
        {
            if (!isGhostMode)
            {
                // Starts at 1 while the left mouse button is held and 0 otherwise. Real touches
                // then replace it, so two fingers give 2.
                touchCount = (Input.GetMouseButton(0)) ? 1 : 0;

                // Phase changes only when a touch exists, so mouse-only input keeps the last
                // stored phase.
                if (Input.touchCount > 0)
                {
                    touchCount = Input.touchCount;
                    Touch touch = Input.GetTouch(0);
                    this.phase = touch.phase;
                }

                mouseButton = Input.GetMouseButton(0);
                mouseButtonRight = Input.GetMouseButton(1);
                mouseButtonRightDown = Input.GetMouseButtonDown(1);
                mouseButtonDown = Input.GetMouseButtonDown(0);
                mouseButtonUp = Input.GetMouseButtonUp(0);
                _mousePosition = Input.mousePosition;
            }
        }

        /// <summary>
        /// Override current input.
        /// </summary>
        public void OverrideInput(TouchPhase phase, Vector3 position)
        {
            // The right-button flags are left as they were.
            this.touchCount = 1;
            this.phase = phase;
            _mousePosition = position;
            // Only Moved or Stationary count as held, so a Began phase sets mouseButtonDown but
            // leaves mouseButton false for that call.
            mouseButton = (phase == TouchPhase.Moved || phase == TouchPhase.Stationary);
            mouseButtonDown = (phase == TouchPhase.Began);
            mouseButtonUp = (phase == TouchPhase.Ended);
        }

        /// <summary>
        /// Release input.
        /// </summary>
        public void ReleaseInput()
        {
            touchCount = 0;
            // Ended, not a neutral value, is what TouchPhase reads after a release.
            phase = TouchPhase.Ended;
            this.mouseButton = false;
            this.mouseButtonDown = false;
            this.mouseButtonRight = false;
            this.mouseButtonRightDown = false;
            this.mouseButtonUp = false;
        }

#endregion InputWrapper
    }
}
