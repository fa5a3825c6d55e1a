/*
 * Drives a tutorial spotlight. Set sizes the target rectangle, writes the shape into the mask
 * material and collapses the inner mask to zero, and Open tweens that inner mask back up to the
 * target size. Open reads the shape back from the material, so Set must run first for the right
 * easing curve to be chosen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Tutorial
{
    public class Mask : MonoBehaviour
    {
        public enum Shape
        {
            Rectangle,
            Radius,
            Circle,
        }

        public struct Option
        {
            public readonly Shape shape;
            public readonly Vector2 pos;
            public readonly Vector2 size;
            public readonly TextAnchor anc;

            public Option(Shape shape, Vector2 pos, Vector2 size, TextAnchor anc = TextAnchor.MiddleCenter)
            {
                this.shape = shape;
                this.pos = pos;
                this.size = size;
                this.anc = anc;
            }

            public Option(Vector2 pos, Vector2 size, TextAnchor anc = TextAnchor.MiddleCenter)
                : this(Shape.Rectangle, pos, size, anc)
            {
            }

            /// <summary>
            /// A Rectangle shape with zero position and size and a centred anchor.
            /// </summary>
            public static readonly Option zero = new Option(Vector2.zero, Vector2.zero);
        }

        public RectTransform rectTransform;
        [SerializeField] private Image mask;
        [SerializeField] private RectTransform maskTransform;
        [SerializeField] private AnimationCurve curveRectangle;
        [SerializeField] private AnimationCurve curveCircle;
        [SerializeField] private float duration;

        public Mask Set(Option opt)
        {
            TutorialUtil.SetRectTransform(rectTransform, opt.pos, opt.size, opt.anc);
            // The shape travels as the enum's integer, e.g. Circle is 2, and Open reads it back
            // from here.
            mask.material.SetInt("_Shape", (int)opt.shape);
            // The reveal starts from nothing, and Open grows it from this size.
            this.maskTransform.sizeDelta = Vector2.zero;
            return this;
        }

        public Mask Set(RectTransform t, Shape shape = Shape.Rectangle)
        {
            TutorialUtil.SetRectTransform(rectTransform, t);
            this.mask.material.SetInt("_Shape", (int)shape);
            this.maskTransform.sizeDelta = Vector2.zero;
            return this;
        }

        public Mask Open(TweenCallback onComplete = null)
        {
            var shape = (Shape) mask.material.GetInt("_Shape");
            var tweener = this.maskTransform.DOSizeDelta(this.rectTransform.sizeDelta, duration)
                .SetEase(shape == Shape.Circle ? this.curveCircle : this.curveRectangle)
                .SetAutoKill();
            // Open returns at once, so callers that need to wait must pass onComplete.
            if (onComplete != null)
            {
                tweener.OnComplete(onComplete);
            }

            return this;
        }
    }
}
