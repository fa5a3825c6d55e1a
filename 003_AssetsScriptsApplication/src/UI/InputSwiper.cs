/*
 * Turns a finished pointer drag into swipe callbacks. OnBeginDrag records the start time, and
 * OnEndDrag uses it to work out speed from the press-to-release displacement, dropping drags below
 * thresholdSpeed. The chosen direction decides which axis helpers run. Each helper fires only when
 * the displacement lies within checkAngle degrees of its axis, passing the absolute distance along
 * that axis and the speed.
 */
namespace Assets.Scripts.Application.UI
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class InputSwiper : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        private enum Direction { Vertical, Horizontal, ALL }

        [SerializeField] private Direction direction;
        [SerializeField] private float thresholdSpeed = 100;
        /// <summary>
        /// Largest angle in degrees between the drag and an axis. With the default of 20, a swipe
        /// of (100, 30) is about 16.7° from right and 73° from up, so under ALL only onSwipeRight
        /// fires.
        /// </summary>
        [SerializeField] private float checkAngle = 20;
        private float dragTime = 0;

        public Action<float, float> onSwipeUp;
        public Action<float, float> onSwipeDown;
        public Action<float, float> onSwipeLeft;
        public Action<float, float> onSwipeRight;

        public void OnBeginDrag(PointerEventData eventData)
        {
            dragTime = Time.time;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            var swipe = eventData.position - eventData.pressPosition;
            var time = Time.time - dragTime;
            // Speed is in screen pixels per second and uses only the start and end points, so the
            // path in between is ignored.
            var speed = swipe.magnitude / time;

            if (speed < thresholdSpeed) return;

            switch (direction)
            {
                case Direction.Horizontal: HorizontalSwipe(swipe, speed); break;
                case Direction.Vertical: VerticalSwipe(swipe, speed); break;
                case Direction.ALL: HorizontalSwipe(swipe, speed); VerticalSwipe(swipe, speed); break;
            }
        }

        private void HorizontalSwipe(Vector2 pos, float speed)
        {
            if (pos.x > 0)
            {
                if (!CheckAngle(Vector2.right, pos)) return;

                onSwipeRight?.Invoke(Mathf.Abs(pos.x), speed);
            }
            else if (pos.x < 0)
            {
                if (!CheckAngle(Vector2.left, pos)) return;
                
                onSwipeLeft?.Invoke(Mathf.Abs(pos.x), speed);
            }
        }

        private void VerticalSwipe(Vector2 pos, float speed)
        {
            if (pos.y > 0)
            {
                if (!CheckAngle(Vector2.up, pos)) return;

                onSwipeUp?.Invoke(Mathf.Abs(pos.y), speed);
            }
            else if (pos.y < 0)
            {
                if (!CheckAngle(Vector2.down, pos)) return;
                
                onSwipeDown?.Invoke(Mathf.Abs(pos.y), speed);
            }
        }

        private bool CheckAngle(Vector2 v1, Vector2 v2)
        {
            var angle = Vector2.Angle(v1, v2);
            return angle <= checkAngle;
        }

        /// <summary>
        /// Unity only sends begin and end drag events to objects that also implement IDragHandler,
        /// hence the empty body.
        /// </summary>
        public void OnDrag(PointerEventData eventData) { }
    }
}
