// Stand-in for DOTween's shortcut methods (DO...) on engine and UI components: each makes a tween
// of one of the component's values, with the component as its target.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum PathType
    {
        Linear,
        CatmullRom,
    }

    public static class ShortcutExtensions
    {
        private static Tweener To<T>(Component target, Func<T> getter, Action<T> setter, T endValue, float duration, TweenPlugin<T> plugin)
        {
            var tween = TweenManager.Add(new TweenerCore<T>(getter, setter, endValue, duration, plugin));
            tween.target = target;
            return tween;
        }

        private static Vector2 Snap(Vector2 value, bool snapping)
        {
            return snapping ? new Vector2(Mathf.Round(value.x), Mathf.Round(value.y)) : value;
        }

        private static Vector3 Snap(Vector3 value, bool snapping)
        {
            return snapping ? new Vector3(Mathf.Round(value.x), Mathf.Round(value.y), Mathf.Round(value.z)) : value;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, value => target.localScale = value, endValue, duration, TweenPlugins.Vector3);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localScale.y, value => target.localScale = new Vector3(target.localScale.x, value, target.localScale.z), endValue, duration, TweenPlugins.Float);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.position, value => target.position = Snap(value, snapping), endValue, duration, TweenPlugins.Vector3);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.localPosition, value => target.localPosition = Snap(value, snapping), endValue, duration, TweenPlugins.Vector3);
        }

        /// <summary>Moves along the waypoints from the current position, at an even speed over the whole path (a linear path).</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear)
        {
            // pathType is never read, so a CatmullRom path is also walked as straight lines
            // between waypoints, unlike DOTween, which curves a CatmullRom path through them.
            var points = new Vector3[path.Length + 1];
            Array.Copy(path, 0, points, 1, path.Length);
            return To(target, () =>
            {
                points[0] = target.position;
                return 0f;
            }, fraction => target.position = PointOnPath(points, fraction), 1f, duration, TweenPlugins.Float);
        }

        private static Vector3 PointOnPath(Vector3[] points, float fraction)
        {
            var length = 0f;
            for (var i = 1; i < points.Length; i++)
            {
                length += Vector3.Distance(points[i - 1], points[i]);
            }
            var remaining = Mathf.Clamp01(fraction) * length;
            for (var i = 1; i < points.Length; i++)
            {
                var segment = Vector3.Distance(points[i - 1], points[i]);
                if (remaining <= segment && segment > 0f)
                {
                    return Vector3.Lerp(points[i - 1], points[i], remaining / segment);
                }
                remaining -= segment;
            }
            return points[points.Length - 1];
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.anchoredPosition, value => target.anchoredPosition = Snap(value, snapping), endValue, duration, TweenPlugins.Vector2);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.sizeDelta, value => target.sizeDelta = Snap(value, snapping), endValue, duration, TweenPlugins.Vector2);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return To(target, () => target.alpha, value => target.alpha = value, endValue, duration, TweenPlugins.Float);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return To(target, () => target.color.a, value =>
            {
                var color = target.color;
                color.a = value;
                target.color = color;
            }, endValue, duration, TweenPlugins.Float);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return To(target, () => target.color, value => target.color = value, endValue, duration, TweenPlugins.Color);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return To(target, () => target.color.a, value =>
            {
                var color = target.color;
                color.a = value;
                target.color = color;
            }, endValue, duration, TweenPlugins.Float);
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.value, value => target.value = snapping ? Mathf.Round(value) : value, endValue, duration, TweenPlugins.Float);
        }

        public static Tweener DOIntensity(this Light target, float endValue, float duration)
        {
            return To(target, () => target.intensity, value => target.intensity = value, endValue, duration, TweenPlugins.Float);
        }

        public static Tweener DOColor(this Light target, Color endValue, float duration)
        {
            return To(target, () => target.color, value => target.color = value, endValue, duration, TweenPlugins.Color);
        }

        /// <summary>Kills the tweens of this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
