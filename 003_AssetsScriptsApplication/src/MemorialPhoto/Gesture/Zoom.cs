/*
 * Emits a zoom amount, together with the stored controller, when two touches on the target pinch
 * or the mouse wheel scrolls over it. Both inputs are polled every frame after Initialize. The
 * serialized smooth values divide the raw pixel or scroll change to set how strong each step is.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.MemorialPhoto.Gesture
{
	public class Zoom : GestureBase
    {
        public class ZoomEvent : UnityEvent<ModelController, float>{}

        [SerializeField]
        private ZoomEvent onZoomEvent = new ZoomEvent();
        public ZoomEvent OnZoomEvent { get { return onZoomEvent; } }

        [SerializeField] private float mousesmooth=100;
        [SerializeField] private float touchsmooth=1000;

        protected override void Clear()
        {
            base.Clear();

            OnZoomEvent.RemoveAllListeners();
        }

        public override void Initialize(ModelController controller, Transform targetTransform, Camera targetCamera)
        {
            base.Initialize(controller, targetTransform, targetCamera);

            isInitialized = true;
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
            // Only the first two touches are read, and both must be over the target.
            if(Input.touchCount < 2)
            {
                return;
            }

            var touch0 = Input.GetTouch(0);
            var touch1 = Input.GetTouch(1);
            var position0 = new Vector3(touch0.position.x, touch0.position.y);
            var position1 = new Vector3(touch1.position.x, touch1.position.y);
            if(IsHitTarget(position0) && IsHitTarget(position1))
            {
                if(touch0.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Moved)
                {
                    // Subtracting deltaPosition recovers each touch's position from the previous
                    // frame.
                    var p0 = touch0.position - touch0.deltaPosition;
                    var p1 = touch1.position - touch1.deltaPosition;
                    float distP0 = (p0 - p1).magnitude;//移動前のタッチ間の距離
                    float distP1 = (touch0.position-touch1.position).magnitude;//移動後のタッチ間の距離
                    float rotateRad = (distP0 - distP1)/touchsmooth;//間隔から拡大縮小率を計算
                    // Negated so that spreading the fingers gives a positive value: a gap growing
                    // from 200 to 300 pixels gives (200-300)/1000 = -0.1, which is sent as 0.1.
                    OnZoomEvent.Invoke(controller, -rotateRad);
                }
            }
        }

        private void UpdateMouse()
        {
            if(!Input.mousePresent)
            {
                return;
            }

            if(!IsHitTarget(Input.mousePosition))
            {
                return;
            }

            // One wheel notch up (y = 1) over the target gives 0.01 with the default of 100; zero
            // scroll sends nothing.
            float yScroll = Input.mouseScrollDelta.y/mousesmooth;
            if(!Mathf.Approximately(yScroll, 0))
            {
                OnZoomEvent.Invoke(controller, yScroll);
            }
        }
    }
}
