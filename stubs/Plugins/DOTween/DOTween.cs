// Stand-in for DOTween's entry class and tween manager: the tweens that play on their own are
// advanced each frame by a hidden behaviour, by Time.deltaTime (Time.unscaledDeltaTime for
// independent ones).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTween
    {
        public static Sequence Sequence()
        {
            return TweenManager.Add(new Sequence());
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return TweenManager.Add(new TweenerCore<float>(getter, setter, endValue, duration, TweenPlugins.Float));
        }

        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            return TweenManager.Add(new TweenerCore<int>(getter, setter, endValue, duration, TweenPlugins.Int));
        }

        /// <summary>Kills the tweens with this target or id; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenManager.Kill(tween => Equals(tween.target, targetOrId) || Equals(tween.id, targetOrId), complete);
        }
    }

    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent component;

        static TweenManager()
        {
            EngineLoop.Resetting += tweens.Clear;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (component == null)
            {
                var gameObject = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(gameObject);
                component = gameObject.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        internal static int Kill(Predicate<Tween> match, bool complete)
        {
            var killed = tweens.FindAll(tween => tween.active && match(tween));
            foreach (var tween in killed)
            {
                tween.Kill(complete);
            }
            return killed.Count;
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var tween in tweens.ToArray())
            {
                // Each tween gets the frame's plain delta: no DOTween.timeScale or per-tween
                // timeScale scales it here, unlike DOTween, which multiplies both in.
                tween.Update(tween.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
            }
        }
    }

    /// <summary>The hidden behaviour whose Update advances the playing tweens.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}
