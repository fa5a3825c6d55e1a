/*
 * Exposes a duration set in the inspector, 20 by default, as a read-only value.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class AuroraVisionAnimationContentController : MonoBehaviour
    {
        [SerializeField] float duration = 20.0f;
        public float Duration { get { return duration; } }
    }
}
