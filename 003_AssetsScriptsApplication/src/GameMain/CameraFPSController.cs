/*
 * Limits how often a camera renders by disabling it and calling Render manually once enough frame
 * time has built up. The output can go to a screen-sized render texture created in Awake and
 * released in OnDestroy. Setting fps to 0 stops rendering, and changes to fps take effect on the
 * next Update.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// 	カメラのFPSを制限する
    /// </summary>
    public class CameraFPSController : MonoBehaviour
    {
        /// <summary>
        /// Sized from the screen at Awake; a later resolution change does not resize it.
        /// </summary>
        public RenderTexture RenderTexture { get; private set; }

        [SerializeField]
        private bool autoGenerateRenderTexture = true;

        /// <summary>
        /// Public and polled each frame, so other code may change it at runtime.
        /// </summary>
        public int fps = 60;

        Camera cam;
        int lastFps;
        float duration;
        float time;
        bool stop;

        #region MonoBehaviour

        void Awake()
        {
            cam = GetComponent<Camera>();

            if (autoGenerateRenderTexture)
            {
                RenderTexture = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
                cam.targetTexture = RenderTexture;
            }

            // A disabled camera is skipped by Unity's own rendering, so only Render draws it.
            cam.enabled = false;

            UpdateDuration();
        }

        private void OnDestroy()
        {
            if(RenderTexture != null)
            {
                // Detached before destroying so the camera keeps no reference to a released
                // texture.
                cam.targetTexture = null;
                Destroy(RenderTexture);
            }
        }

        void UpdateDuration()
        {
            lastFps = fps;
            if (fps == 0)
            {
                stop = true;
                return;
            }
            stop = false;

            // For example, 60 gives about 0.0167 seconds per rendered frame.
            duration = 1f / fps;
            // Resetting restarts the interval, so a change in rate never renders immediately.
            time = 0;
        }

        void Update()
        {
            if (lastFps != fps)
            {
                UpdateDuration();
            }

            if (stop)
            {
                return;
            }

            time += Time.deltaTime;
            // Any time beyond the interval is dropped when Render resets the counter, so the real
            // rate can fall below fps.
            if (time > duration)
            {
                Render();
            }

        }

        /// <summary>
        /// Public, so callers can force a frame; doing so also restarts the interval.
        /// </summary>
        public void Render()
        {
            time = 0;
            cam.Render();
        }

        #endregion MonoBehaviour

    }

}
