/*
 * Holds per-area camera settings from the inspector and exposes them read-only: a duration of 0 to
 * 10 (default 6), an interval of 0 to 3 (default 1), roll power, several flags and a curve.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class StageCameraAreaBase : MonoBehaviour
    {
        [SerializeField, Range(0.0f, 10.0f)] protected float duration = 6.0f;
        [SerializeField, Range(0.0f, 3.0f)] protected float interval = 1.0f;
        [SerializeField] float rollPower;
        [SerializeField] bool enableJitterMotion;
        [SerializeField] bool useLookAt;
        [SerializeField] protected bool needAuroraVision;

        /// <summary>
        /// The default curve maps 0 to 0 and 1 to 1 in a straight line.
        /// </summary>
        public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);

        public float Duration { get { return duration; } }
        public float Interval { get { return interval; } }
        public float RollPower { get { return rollPower; } }
        public bool EnableJitterMotion { get { return enableJitterMotion; } }
        public bool UseLookAt { get { return useLookAt; } }
        public bool NeedAuroraVision { get { return needAuroraVision; } }
    }
}
