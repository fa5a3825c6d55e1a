// Stand-in for DOTween's Ease and its easing equations (Robert Penner's), shared with the HOTween
// stand-in.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// DOTween's Flash eases and its INTERNAL_Zero and INTERNAL_Custom values are missing here.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce,
    }

    internal static class EaseManager
    {
        private const float Back = 1.70158f;

        /// <summary>The eased fraction, 0 to 1 (overshooting for back and elastic), of time fraction t.</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -2f * t * t + 4f * t - 1f;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return Out(Ease.InCubic, t);
                case Ease.InOutCubic: return InOut(Ease.InCubic, t);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return Out(Ease.InQuart, t);
                case Ease.InOutQuart: return InOut(Ease.InQuart, t);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: return Out(Ease.InQuint, t);
                case Ease.InOutQuint: return InOut(Ease.InQuint, t);
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f));
                case Ease.OutExpo: return Out(Ease.InExpo, t);
                case Ease.InOutExpo: return InOut(Ease.InExpo, t);
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1f - t * t);
                case Ease.OutCirc: return Out(Ease.InCirc, t);
                case Ease.InOutCirc: return InOut(Ease.InCirc, t);
                case Ease.InElastic:
                    return t <= 0f || t >= 1f ? t : -(float)(Math.Pow(2, 10 * (t - 1f)) * Math.Sin((t - 1.075f) * (2 * Math.PI) / 0.3f));
                case Ease.OutElastic: return Out(Ease.InElastic, t);
                // InOutElastic keeps InElastic's 0.3 period on each half, where DOTween widens the
                // period 1.5 times for this ease.
                case Ease.InOutElastic: return InOut(Ease.InElastic, t);
                case Ease.InBack: return t * t * ((Back + 1f) * t - Back);
                case Ease.OutBack: return Out(Ease.InBack, t);
                // InOutBack keeps the 1.70158 overshoot, where DOTween scales it by 1.525 for this
                // ease and so overshoots further.
                case Ease.InOutBack: return InOut(Ease.InBack, t);
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                default: return Evaluate(Ease.OutQuad, t);
            }
        }

        private static float Out(Ease inEase, float t)
        {
            return 1f - Evaluate(inEase, 1f - t);
        }

        private static float InOut(Ease inEase, float t)
        {
            return t < 0.5f ? Evaluate(inEase, 2f * t) / 2f : 1f - Evaluate(inEase, 2f - 2f * t) / 2f;
        }

        private static float OutBounce(float t)
        {
            if (t < 1f / 2.75f) return 7.5625f * t * t;
            if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
            if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
            return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
        }
    }
}
