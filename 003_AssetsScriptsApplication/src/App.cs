/*
 * Sets up app-wide services on Start: it copies Unity's time scale into the TimeScale singleton,
 * records the start time, and starts the sound singleton's playback check coroutine. After that,
 * SetScale runs in every LateUpdate, and SaveEnergy switches the frame-rate target between 30 and
 * 60.
 */
using UnityEngine;

namespace Assets.Scripts.Application
{
    public class App : MonoBehaviour
    {
        void Start()
        {
            Assets.Scripts.Application.DesignPattern.Singleton<TimeScale>.Instance.Scale = Time.timeScale;
            AppTimeUtil.StartTime = Time.realtimeSinceStartup;

            StartCoroutine(Assets.Scripts.Application.DesignPattern.Singleton<Assets.Scripts.Application.Cri.Sound>.Instance.CheckPlaybackStartRoutine());
        }

        void LateUpdate()
        {
            // LateUpdate runs after every Update in the frame, so scale changes made during the
            // frame are applied here.
            Assets.Scripts.Application.DesignPattern.Singleton<TimeScale>.Instance.SetScale();
        }

        public static void SaveEnergy(bool status)
        {
            if (!status)
            {
                UnityEngine.Application.targetFrameRate = 60;
                QualitySettings.vSyncCount = 1;
            }
            else
            {
                UnityEngine.Application.targetFrameRate = 30;
                // vSync stays at 1 in both modes, so only targetFrameRate differs between them.
                QualitySettings.vSyncCount = 1;
            }
        }
    }
}
