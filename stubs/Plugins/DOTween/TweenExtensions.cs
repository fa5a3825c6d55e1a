// Stand-in for DOTween's control and settings methods on tweens (TweenExtensions,
// TweenSettingsExtensions). Control calls on a null tween do nothing, as DOTween only logs them.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && !t.isComplete)
            {
                t.isPlaying = true;
            }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t == null)
            {
                return t;
            }
            t.isPlaying = false;
            return t;
        }

        /// <summary>Stops the tween for good, completing it first when asked; fires OnKill.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active)
            {
                return;
            }
            if (complete)
            {
                t.Complete();
            }
            t.active = false;
            t.isPlaying = false;
            TweenManager.Remove(t);
            (t as Sequence)?.KillChildren();
            t.onKill?.Invoke();
        }

        /// <summary>Jumps to the end (not for infinite loops), firing OnComplete.</summary>
        public static void Complete(this Tween t)
        {
            if (t != null && t.active && !t.isComplete && t.loops >= 0)
            {
                t.elapsedDelay = t.delay;
                t.Goto(float.PositiveInfinity);
            }
        }

        /// <summary>Rewinds to the start and plays again, with the delay when asked.</summary>
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.active)
            {
                return;
            }
            t.elapsedDelay = includeDelay ? 0f : t.delay;
            t.isComplete = false;
            if (t.startupDone)
            {
                t.Goto(0f);
            }
            t.isPlaying = true;
        }

        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// No null check: a null tween throws NullReferenceException in this method and in every
        /// other setter of this class, unlike DOTween, whose settings methods hand a null or
        /// inactive tween back untouched.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            t.customEase = null;
            return t;
        }

        /// <summary>
        /// easeType keeps its old value in this stub, whereas DOTween also switches it to its
        /// internal custom ease when given a curve.
        /// </summary>
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            t.customEase = animCurve;
            return t;
        }

        /// <summary>Loops -1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // A value below -1 is kept as it is in this stub, whereas DOTween turns it into -1.
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loopType = loopType;
            return t.SetLoops(loops);
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        /// <summary>The duration becomes a speed, in units a second.</summary>
        public static T SetSpeedBased<T>(this T t) where T : Tween
        {
            t.isSpeedBased = true;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }
    }
}
