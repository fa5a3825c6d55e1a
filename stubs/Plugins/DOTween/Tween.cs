// Stand-in for DOTween's tweens: Tween, Tweener and Sequence run on the engine's frame loop (see
// DOTween.cs), move their values from start to end over their duration with the ease asked for,
// and honour delay, loops, pause, kill, complete and their callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental,
    }

    public abstract class Tween
    {
        public object target;
        public object id;

        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease easeType;
        internal AnimationCurve customEase;
        internal bool autoKill = true;
        internal bool isSpeedBased;
        internal bool isIndependentUpdate;
        internal TweenCallback onStart;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;
        internal Sequence sequenceParent;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        internal bool started;
        internal float elapsedDelay;
        internal float elapsed;

        /// <summary>Captures the start values; called when the tween first runs.</summary>
        internal abstract void Startup();

        /// <summary>Sets the tweened values for a position within loop number loopIndex.</summary>
        internal abstract void Apply(float position, int loopIndex);

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
        }

        internal float EasedFraction(float position, int loopIndex)
        {
            var t = duration <= 0f ? 1f : Mathf.Clamp01(position / duration);
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1)
            {
                t = 1f - t;
            }
            return customEase != null ? customEase.Evaluate(t) : EaseManager.Evaluate(easeType, t);
        }

        /// <summary>Advances by deltaTime seconds while playing, the delay first.</summary>
        internal void Update(float deltaTime)
        {
            if (!isPlaying || !active)
            {
                return;
            }
            if (target is UnityEngine.Object unityTarget && unityTarget == null)
            {
                this.Kill();
                return;
            }
            if (elapsedDelay < delay)
            {
                elapsedDelay += deltaTime;
                if (elapsedDelay < delay)
                {
                    return;
                }
                deltaTime = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            Goto(elapsed + deltaTime);
        }

        /// <summary>Moves to the given time after the delay, firing start, update and complete.</summary>
        internal void Goto(float toElapsed)
        {
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            if (!started)
            {
                started = true;
                onStart?.Invoke();
            }
            var full = duration <= 0f ? 0f : (loops < 0 ? float.PositiveInfinity : duration * loops);
            var completes = toElapsed >= full;
            elapsed = completes ? full : Math.Max(0f, toElapsed);
            int loopIndex;
            float position;
            if (completes)
            {
                loopIndex = Math.Max(loops, 1) - 1;
                position = duration;
            }
            else
            {
                loopIndex = (int)(elapsed / duration);
                position = elapsed - loopIndex * duration;
            }
            if (!completes)
            {
                isComplete = false;
            }
            Apply(position, loopIndex);
            onUpdate?.Invoke();
            if (completes && !isComplete)
            {
                isComplete = true;
                isPlaying = sequenceParent != null && isPlaying;
                onComplete?.Invoke();
                if (autoKill && sequenceParent == null)
                {
                    this.Kill();
                }
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener()
        {
            easeType = Ease.OutQuad;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float position, int loopIndex)
        {
        }
    }

    /// <summary>A tweener of one value of type T, read and written through a getter and a setter.</summary>
    internal sealed class TweenerCore<T> : Tweener
    {
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly TweenPlugin<T> plugin;
        private T startValue;
        internal T endValue;
        internal bool isRelative;
        internal bool isFrom;

        internal TweenerCore(Func<T> getter, Action<T> setter, T endValue, float duration, TweenPlugin<T> plugin)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.plugin = plugin;
        }

        internal override void Startup()
        {
            startValue = getter();
            if (isRelative)
            {
                endValue = plugin.Add(startValue, endValue);
            }
            // The swap and the jump to the from value happen only when the tween first runs, after
            // its delay, whereas DOTween's From sends the target to that value as soon as it is
            // set.
            if (isFrom)
            {
                var from = endValue;
                endValue = startValue;
                startValue = from;
                setter(startValue);
            }
            if (isSpeedBased)
            {
                duration = duration <= 0f ? 0f : plugin.Distance(startValue, endValue) / duration;
            }
        }

        internal override void Apply(float position, int loopIndex)
        {
            var fraction = EasedFraction(position, loopIndex);
            if (loopType == LoopType.Incremental)
            {
                fraction += loopIndex;
            }
            setter(plugin.Lerp(startValue, endValue, fraction));
        }
    }

    /// <summary>How values of one type are interpolated, added (relative tweens) and measured (speed-based tweens).</summary>
    internal sealed class TweenPlugin<T>
    {
        internal Func<T, T, float, T> Lerp;
        internal Func<T, T, T> Add;
        internal Func<T, T, float> Distance;
    }

    internal static class TweenPlugins
    {
        internal static readonly TweenPlugin<float> Float = new TweenPlugin<float>
        {
            Lerp = (a, b, t) => a + (b - a) * t,
            Add = (a, b) => a + b,
            Distance = (a, b) => Math.Abs(b - a),
        };

        internal static readonly TweenPlugin<int> Int = new TweenPlugin<int>
        {
            Lerp = (a, b, t) => (int)Math.Round(a + (b - a) * (double)t),
            Add = (a, b) => a + b,
            Distance = (a, b) => Math.Abs(b - a),
        };

        internal static readonly TweenPlugin<Vector2> Vector2 = new TweenPlugin<Vector2>
        {
            Lerp = UnityEngine.Vector2.LerpUnclamped,
            Add = (a, b) => a + b,
            Distance = UnityEngine.Vector2.Distance,
        };

        internal static readonly TweenPlugin<Vector3> Vector3 = new TweenPlugin<Vector3>
        {
            Lerp = UnityEngine.Vector3.LerpUnclamped,
            Add = (a, b) => a + b,
            Distance = UnityEngine.Vector3.Distance,
        };

        internal static readonly TweenPlugin<Color> Color = new TweenPlugin<Color>
        {
            Lerp = UnityEngine.Color.LerpUnclamped,
            Add = (a, b) => a + b,
            Distance = (a, b) => (float)Math.Sqrt((b.r - a.r) * (b.r - a.r) + (b.g - a.g) * (b.g - a.g) + (b.b - a.b) * (b.b - a.b) + (b.a - a.a) * (b.a - a.a)),
        };
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        private readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        private float lastPosition = -1f;
        private int lastLoopIndex;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            TweenManager.Remove(t);
            t.sequenceParent = this;
            t.isPlaying = true;
            items.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += t.FullDuration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            callbacks.Add(new KeyValuePair<float, TweenCallback>(duration, callback));
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float position, int loopIndex)
        {
            if (loopIndex != lastLoopIndex)
            {
                Render(duration);
                lastLoopIndex = loopIndex;
                lastPosition = -1f;
            }
            Render(duration <= 0f ? 0f : EasedFraction(position, loopIndex) * duration);
        }

        private void Render(float position)
        {
            foreach (var item in items)
            {
                // Only children whose start the playhead has reached are moved, so on each new
                // loop (restart or yoyo) later children keep their end values until reached, where
                // DOTween's Sequence rewinds them to their start.
                if (position >= item.Key && item.Value.active)
                {
                    var child = item.Value;
                    var local = position - item.Key;
                    if (local < child.delay)
                    {
                        continue;
                    }
                    child.elapsedDelay = child.delay;
                    child.Goto(local - child.delay);
                }
            }
            foreach (var callback in callbacks)
            {
                if (lastPosition < callback.Key && callback.Key <= position)
                {
                    callback.Value?.Invoke();
                }
            }
            lastPosition = Math.Max(lastPosition, position);
        }

        internal void KillChildren()
        {
            foreach (var item in items)
            {
                item.Value.Kill();
            }
        }
    }
}
