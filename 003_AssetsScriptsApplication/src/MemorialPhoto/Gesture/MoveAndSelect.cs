/*
 * Turns a one-finger touch or a left-mouse drag that starts on the target into one select event,
 * followed by a move event on each frame. Once Initialize has run, Update polls touch and mouse
 * every frame. Each input keeps its own targeted flag and previous position, so a drag is tracked
 * from the press on the target until release. Move deltas are scaled by the ratio between the
 * target camera's resolution and the main camera's resolution.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.MemorialPhoto.Gesture
{
	public class MoveAndSelect : GestureBase
	{
		public class MoveEvent : UnityEvent<Vector2> {}

        [SerializeField]
        private MoveEvent onMoveEvent = new MoveEvent();
        public MoveEvent OnMoveEvent { get { return onMoveEvent; } }

        [SerializeField]
        private UnityEvent onSelectEvent = new UnityEvent();
        public UnityEvent OnSelectEvent { get { return onSelectEvent; } }

        /// <summary>
        /// Width and height ratios of the target camera to the main camera, set in Initialize; for
        /// example, 512 over 1024 gives 0.5.
        /// </summary>
        private Vector2 cameraRate;

        private bool touchTargetted;
        private Vector3 touchPrevPosition;

        private bool mouseTargetted;
        private Vector3 mousePrevPosition;

        public override void Initialize(ModelController controller, Transform targetTransform, Camera targetCamera)
        {
            // Base Initialize runs Clear, which removes every listener, including serialized ones,
            // so listeners must be added after this call returns.
            base.Initialize(controller, targetTransform, targetCamera);

            // TargetCameraとMainCameraの解像度の比を計算しておく
            cameraRate = new Vector2(
                targetCamera.pixelWidth    / (float)Camera.main.pixelWidth,
                targetCamera.pixelHeight   / (float)Camera.main.pixelHeight
                );

            touchTargetted = false;
            mouseTargetted = false;

            isInitialized = true;
        }

        protected override void Clear()
        {
            base.Clear();

            OnMoveEvent.RemoveAllListeners();
            OnSelectEvent.RemoveAllListeners();
        }

        private void Update()
        {
            if(!isInitialized)
            {
                return;
            }

            UpdateTouch();
            UpdateMouse();
        }

        private void UpdateTouch()
        {
            // Any touch count other than one ends the drag, including when a second finger joins,
            // so a pinch never moves the target.
            if(Input.touchCount != 1)
            {
                touchTargetted = false;
                return;
            }

            var touch = Input.GetTouch(0);
            switch(touch.phase)
            {
                case TouchPhase.Began:
                    // A press counts only if it begins on the target, and the select event fires
                    // once per press.
                    if(!touchTargetted)
                    {
                        var touchPosition = new Vector3(touch.position.x, touch.position.y);
                        if(IsHitTarget(touchPosition))
                        {
                            touchTargetted = true;
                            touchPrevPosition = touchPosition;

                            OnSelectEvent.Invoke();
                        }
                    }
                    break;
                case TouchPhase.Moved:
                    if(touchTargetted && Input.touchCount <= 1)
                    {
                        var touchPosition = new Vector3(touch.position.x, touch.position.y);
                        InvokeMoveEvent(touchPrevPosition, touchPosition);
                        touchPrevPosition = touchPosition;
                    }
                    break;
                case TouchPhase.Canceled:
                case TouchPhase.Ended:
                    touchTargetted = false;
                    break;
            }
        }

        private void UpdateMouse()
        {
            if(!Input.mousePresent)
            {
                return;
            }

            if(mouseTargetted)
            {
                // Once a drag has started, it continues while the button is held, even if the
                // pointer leaves the target.
                if(Input.GetMouseButton(0))
                {
                    var mousePosition = Input.mousePosition;
                    InvokeMoveEvent(mousePrevPosition, mousePosition);
                    mousePrevPosition = mousePosition;
                }
                else
                {
                    mouseTargetted = false;
                }
            }
            else
            {
                if(!Input.GetMouseButtonDown(0))
                {
                    return;
                }

                if(!IsHitTarget(Input.mousePosition))
                {
                    return;
                }

                mouseTargetted = true;
                mousePrevPosition = Input.mousePosition;
                OnSelectEvent.Invoke();
            }
        }

        private void InvokeMoveEvent(Vector3 prevPosition, Vector3 currentPosition)
        {
            // Screen-pixel change since the last frame, scaled per axis: a 10-pixel move to the
            // right with cameraRate.x of 0.5 reports 5.
            var diff = currentPosition - prevPosition;
            OnMoveEvent.Invoke(new Vector2(
                    diff.x * cameraRate.x,
                    diff.y * cameraRate.y
                ));
        }
	}
}
