#if UNITY_EDITOR
using UnityEditor;
#endif

using UnityEngine;

namespace Assets.Scripts.Application.Transision
{
    public class TransisionAnimationPresetPulldownAttribute : PropertyAttribute
    {
    }
}
