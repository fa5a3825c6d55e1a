/*
 * Moves a set of transforms by a fraction of how far a camera has travelled since Start, giving a
 * parallax scroll. Start records the camera's position and each target's position. Each frame,
 * Update scales the camera's displacement by Speed on each axis and places each target at its
 * recorded position plus that offset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.BG {
    public class BGCameraScroll : MonoBehaviour
    {
        [SerializeField] private List<Transform> targets;

        [SerializeField] private Camera targetCamera;

        [SerializeField] private Utage.AdvEngine utageEngine;

        /// <summary>
        /// Factor applied to the camera's displacement on each axis; zero on both axes turns the
        /// scroll off.
        /// </summary>
        [SerializeField] private Vector2 speed = Vector2.zero;

        public Vector2 Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public List<Transform> Targets
        {
            get
            {
                // With no targets assigned, the component scrolls its own transform.
                if (targets == null || targets.Count == 0)
                {
                    targets = new List<Transform> {transform};
                }
                return targets;
            }
        }

        public Camera TargetCamera
        {
            get
            {
                if (targetCamera == null)
                {
                    // Falls back to the camera of the Utage background manager's default layer.
                    targetCamera = UtageEngine.GraphicManager.BgManager.DefaultLayer.Camera;
                }
                return targetCamera;
            }
        }

        public Utage.AdvEngine UtageEngine
        {
            get { return utageEngine ?? (utageEngine = FindObjectOfType<Utage.AdvEngine>()); }
        }

        private Vector3 startCameraPosition;

        private Dictionary<int, Vector3> startPositions;

        // Use this for initialization
        private void Start()
        {
            startCameraPosition = TargetCamera.transform.position;
            startPositions = new Dictionary<int, Vector3>();
            // Positions are keyed by instance ID, so only targets in the list when Start runs have
            // a start position for Update to look up.
            Targets.ForEach(
                target => { startPositions[target.GetInstanceID()] = target.position; });
        }

        // Update is called once per frame
        private void Update()
        {
            if (Speed.Equals(Vector2.zero))
            {
                return;
            }

            var offset = Vector3.zero;

            if (!Mathf.Approximately(Speed.x, 0f))
            {
                // Example: the camera 4 units right of its start with Speed.x 0.5 gives offset.x
                // 2, so targets sit 2 units right of their start.
                offset.x = (TargetCamera.transform.position.x - startCameraPosition.x) * Speed.x;
            }

            if (!Mathf.Approximately(Speed.y, 0f))
            {
                offset.y = (TargetCamera.transform.position.y - startCameraPosition.y) * Speed.y;
            }

            if (!offset.Equals(Vector3.zero))
            {
                Targets.ForEach(
                    target =>
                    {
                        target.position = startPositions[target.GetInstanceID()] + offset;
                    });
            }
        }
    }
}
