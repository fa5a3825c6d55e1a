/*
 * Lets the mouse zoom and pan an orthographic camera, and eases it back to its starting view when
 * the mouse is idle. Start stores the starting local position and orthographic size. Each frame,
 * MouseUpdate applies wheel zoom and left-button horizontal drag, and when neither happened it
 * smooth-damps position and size back toward the stored values.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.BG {
    [RequireComponent(typeof(Camera))]
    public class CameraMouseController : MonoBehaviour
    {
        [SerializeField] [Range(0.01f, 5f)] private float wheelSpeed = 1f;

        [SerializeField] [Range(0.1f, 10f)] private float moveSpeed = 0.1f;

        [SerializeField] [Range(0.1f, 10f)] private float smoothTime = 1f;

        private Camera _camera;

        private Vector3 initialMousePos;

        private float initialCameraSize;

        /// <summary>
        /// Velocity state that SmoothDamp carries from one frame to the next, so it must persist
        /// across calls.
        /// </summary>
        private Vector3 velocityMousePos = Vector3.zero;

        private float velocityCameraSize;

        private Vector3 preMousePos;

        private Camera Camera
        {
            get { return _camera ?? (_camera = GetComponent<Camera>()); }
        }

        // Use this for initialization
        private void Start()
        {
            initialMousePos = transform.localPosition;
            initialCameraSize = Camera.orthographicSize;
        }

        // Update is called once per frame
        private void Update()
        {
            MouseUpdate();
        }

        private void MouseUpdate()
        {
            var updating = false;

            var delta = Input.GetAxis("Mouse ScrollWheel");
            if (!Mathf.Approximately(delta, 0f))
            {
                MouseWheel(delta);
                updating = true;
            }

            if (Input.GetMouseButtonDown(0))
            {
                // Seeding on the press frame keeps the first drag delta from being measured
                // against a stale position.
                preMousePos = Input.mousePosition;
            }
            // Holding the button counts as updating even without movement, so the camera does not
            // ease back while the button is held.
            if (Input.GetMouseButton(0))
            {
                MouseDrag(Input.mousePosition);
                updating = true;
            }

            if (!updating)
            {
                transform.localPosition = Vector3.SmoothDamp(
                    transform.localPosition,
                    initialMousePos,
                    ref velocityMousePos,
                    smoothTime);
                Camera.orthographicSize = Mathf.SmoothDamp(
                    Camera.orthographicSize,
                    initialCameraSize,
                    ref velocityCameraSize,
                    smoothTime);
            }
        }

        private void MouseWheel(float delta)
        {
            // Example: size 5, wheelSpeed 1 and delta 0.1 give 5.1; the floor keeps the size
            // positive.
            Camera.orthographicSize = Mathf.Max(Camera.orthographicSize + wheelSpeed * delta, 0.00001f);
        }

        private void MouseDrag(Vector3 mousePos)
        {
            var moveDelta = mousePos - preMousePos;

            // Vertical mouse movement is dropped, so dragging pans only horizontally.
            moveDelta.y = 0f;

            if (moveDelta.magnitude < 0.00001f)
            {
                return;
            }

            // The delta is negated so the scene appears to move with the cursor; preMousePos only
            // advances once movement passes the threshold above.
            transform.Translate(
                -moveDelta * Time.deltaTime * moveSpeed
            );

            preMousePos = mousePos;
        }
    }
}
