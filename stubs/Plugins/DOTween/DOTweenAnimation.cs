// Stand-in for DOTween Pro's DOTweenAnimation component: a tween described by serialized fields
// (kind, target, end value, duration, ease, loops...), made by CreateTween and played by DOPlay.
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public enum DOTweenAnimationType
    {
        None,
        Move,
        LocalMove,
        Rotate,
        LocalRotate,
        Scale,
        Color,
        Fade,
        Text,
        PunchPosition,
        PunchRotation,
        PunchScale,
        ShakePosition,
        ShakeRotation,
        ShakeScale,
        CameraAspect,
        CameraBackgroundColor,
        CameraFieldOfView,
        CameraOrthoSize,
        CameraPixelRect,
        CameraRect,
        UIWidthHeight,
    }

    public enum TargetType
    {
        Unset,
        Camera,
        CanvasGroup,
        Image,
        Light,
        RectTransform,
        Renderer,
        SpriteRenderer,
        Rigidbody,
        Rigidbody2D,
        Text,
        Transform,
    }
}

namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd,
    }

    public enum ScrambleMode
    {
        None,
        All,
        Uppercase,
        Lowercase,
        Numerals,
        Custom,
    }

    /// <summary>
    /// Nothing here runs on Awake or Start, so no tween exists until CreateTween is called, and
    /// autoPlay, isActive, isValid and easeCurve are never read; DOTween Pro's component builds its
    /// tween itself and plays it when autoPlay is set.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public float delay;
        public float duration = 1f;
        public Ease easeType = Ease.OutQuad;
        public AnimationCurve easeCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        public LoopType loopType = LoopType.Restart;
        public int loops = 1;
        public string id = string.Empty;
        public bool isRelative;
        public bool isFrom;
        public bool isIndependentUpdate;
        public bool autoKill = true;
        public bool isActive = true;
        public bool isValid;
        public Component target;
        public DOTweenAnimationType animationType;
        public TargetType targetType;
        public TargetType forcedTargetType;
        public bool autoPlay = true;
        public bool useTargetAsV3;
        public float endValueFloat;
        public Vector3 endValueV3;
        public Vector2 endValueV2;
        public Color endValueColor = new Color(1, 1, 1, 1);
        public string endValueString = string.Empty;
        public Rect endValueRect = new Rect(0, 0, 0, 0);
        public Transform endValueTransform;
        public bool optionalBool0;
        public float optionalFloat0;
        public int optionalInt0;
        public RotateMode optionalRotationMode = RotateMode.Fast;
        public ScrambleMode optionalScrambleMode = ScrambleMode.None;
        public string optionalString;

        public Tween tween;

        /// <summary>
        /// Makes the tween from the fields, unless one is still active and regenerateIfExists is
        /// false. A kind it cannot tween still makes a tween of the same duration, so that code
        /// waiting for it goes on.
        /// </summary>
        public void CreateTween(bool regenerateIfExists = false, bool andPlay = true)
        {
            if (tween != null)
            {
                if (tween.IsActive() && !regenerateIfExists)
                {
                    return;
                }
                tween.Kill();
                tween = null;
            }
            var targetTransform = target != null ? target.transform : transform;
            var endV3 = useTargetAsV3 && endValueTransform != null ? endValueTransform.position : endValueV3;
            Tweener made = null;
            switch (animationType)
            {
                case DOTweenAnimationType.Move:
                    made = target is RectTransform rectTransform ? rectTransform.DOAnchorPos(endV3, duration, optionalBool0) : targetTransform.DOMove(endV3, duration, optionalBool0);
                    break;
                case DOTweenAnimationType.LocalMove:
                    made = targetTransform.DOLocalMove(endV3, duration, optionalBool0);
                    break;
                // optionalRotationMode is ignored here: the euler angles are lerped component by
                // component, so a turn from 350 to 10 degrees sweeps back through 180, where
                // DOTween's Fast mode takes the 20-degree way.
                case DOTweenAnimationType.Rotate:
                    made = Rotate(targetTransform, false);
                    break;
                case DOTweenAnimationType.LocalRotate:
                    made = Rotate(targetTransform, true);
                    break;
                case DOTweenAnimationType.Scale:
                    made = optionalBool0 ? targetTransform.DOScale(endValueFloat, duration) : targetTransform.DOScale(endValueV3, duration);
                    break;
                case DOTweenAnimationType.Color:
                    made = target is Graphic colorGraphic ? colorGraphic.DOColor(endValueColor, duration) : target is Light light ? light.DOColor(endValueColor, duration) : null;
                    break;
                case DOTweenAnimationType.Fade:
                    made = target is CanvasGroup canvasGroup ? canvasGroup.DOFade(endValueFloat, duration)
                        : target is Graphic fadeGraphic ? fadeGraphic.DOFade(endValueFloat, duration)
                        : target is SpriteRenderer sprite ? sprite.DOFade(endValueFloat, duration) : null;
                    break;
                case DOTweenAnimationType.UIWidthHeight:
                    made = target is RectTransform sized ? sized.DOSizeDelta(optionalBool0 ? new Vector2(endValueFloat, endValueFloat) : endValueV2, duration) : null;
                    break;
            }
            // Text, punch, shake and camera kinds, Color on a SpriteRenderer or Renderer, and Fade
            // on a Light or Renderer all reach this timer here, while DOTween Pro tweens them.
            if (made == null)
            {
                var elapsed = 0f;
                made = DOTween.To(() => elapsed, value => elapsed = value, duration, duration);
            }
            if (made is TweenerCore<Vector3> vectorTween)
            {
                vectorTween.isRelative = isRelative;
                vectorTween.isFrom = isFrom;
            }
            else if (made is TweenerCore<Vector2> vector2Tween)
            {
                vector2Tween.isRelative = isRelative;
                vector2Tween.isFrom = isFrom;
            }
            else if (made is TweenerCore<float> floatTween)
            {
                floatTween.isRelative = isRelative;
                floatTween.isFrom = isFrom;
            }
            else if (made is TweenerCore<Color> colorTween)
            {
                colorTween.isRelative = isRelative;
                colorTween.isFrom = isFrom;
            }
            made.target = target != null ? (object)target : this;
            made.id = id;
            made.isIndependentUpdate = isIndependentUpdate;
            tween = made.SetDelay(delay).SetLoops(loops, loopType).SetAutoKill(autoKill).SetEase(easeType);
            if (andPlay)
            {
                tween.Play();
            }
            else
            {
                tween.Pause();
            }
        }

        private Tweener Rotate(Transform targetTransform, bool local)
        {
            var tweener = TweenManager.Add(new TweenerCore<Vector3>(
                () => local ? targetTransform.localEulerAngles : targetTransform.eulerAngles,
                value =>
                {
                    if (local)
                    {
                        targetTransform.localEulerAngles = value;
                    }
                    else
                    {
                        targetTransform.eulerAngles = value;
                    }
                },
                endValueV3, duration, TweenPlugins.Vector3));
            return tweener;
        }

        public void DOPlay()
        {
            tween?.Play();
        }

        public void DOKill()
        {
            tween?.Kill();
            tween = null;
        }
    }
}
