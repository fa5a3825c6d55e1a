/*
 * Holds one screen-transition setup: the fade that Fade runs, plus names of DOTween presets for
 * the target move and scale animations, chosen through pulldowns and resolved by
 * TransisionAnimationController. An empty name means that animation is skipped.
 */
using UnityEngine;
using Assets.Scripts.Application.Preset;
namespace Assets.Scripts.Application.Transision
{
    [System.Serializable]
    public class TransisionAnimationPreset : PresetBase
    {
        public enum TargetZoomType
        {
            Normal,
            ObjectZoom,
        }

        public Fade.Type FadeType;                                     // 画面遷移の種類
        public Fade.Direction FadeDirection;                           // 画面遷移の向き（AB、BA）
        public float FadeDuration;                                     // 画面遷移の実行時間
        public Color FadeColor;                                        // フェードする際の色
        /// <summary>
        /// ObjectZoom makes the move animation end at the controller's own position instead of the
        /// move preset's end value.
        /// </summary>
        public TargetZoomType ZoomType;

        [Application.DoTween.DoTweenAnimationPresetPulldown]
        public string PresetTargetMoveAnimation;
        [SerializeField]
        [Application.DoTween.DoTweenAnimationPresetPulldown]
        public string PresetTargetScaleAnimation;
    }
}
