// Stand-in for HOTween (Holoville.HOTween): tweens a public field or property of any object, found
// by name, to an end value, running on the DOTween stand-in's tweens and frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear,
        EaseInSine,
        EaseOutSine,
        EaseInOutSine,
        EaseInQuad,
        EaseOutQuad,
        EaseInOutQuad,
        EaseInCubic,
        EaseOutCubic,
        EaseInOutCubic,
        EaseInQuart,
        EaseOutQuart,
        EaseInOutQuart,
        EaseInQuint,
        EaseOutQuint,
        EaseInOutQuint,
        EaseInExpo,
        EaseOutExpo,
        EaseInOutExpo,
        EaseInCirc,
        EaseOutCirc,
        EaseInOutCirc,
        EaseInElastic,
        EaseOutElastic,
        EaseInOutElastic,
        EaseInBack,
        EaseOutBack,
        EaseInOutBack,
        EaseInBounce,
        EaseOutBounce,
        EaseInOutBounce,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental,
        YoyoInverse,
    }

    public class TweenEvent
    {
        internal TweenEvent(object[] parms)
        {
            this.parms = parms;
        }

        public object[] parms { get; private set; }
    }

    public class TweenDelegate
    {
        public delegate void TweenCallback();

        public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
    }

    /// <summary>The settings of one tween: the member to tween and its end value, ease, delay, id and callbacks.</summary>
    public class TweenParms
    {
        internal string propertyName;
        internal object endValue;
        internal EaseType easeType = EaseType.EaseOutQuad;
        internal float delay;
        internal string id;
        internal TweenDelegate.TweenCallback onStart;
        internal TweenDelegate.TweenCallback onUpdate;
        internal TweenDelegate.TweenCallbackWParms onUpdateWParms;
        internal object[] onUpdateParms;
        internal TweenDelegate.TweenCallback onComplete;

        public TweenParms Prop(string p_propName, object p_endVal)
        {
            // Each call replaces the earlier member and end value, so only the last Prop of a
            // chain is tweened, unlike HOTween, which tweens every property chained this way.
            propertyName = p_propName;
            endValue = p_endVal;
            return this;
        }

        public TweenParms Ease(EaseType p_easeType)
        {
            easeType = p_easeType;
            return this;
        }

        public TweenParms Delay(float p_delay)
        {
            delay = p_delay;
            return this;
        }

        public TweenParms Id(string p_id)
        {
            id = p_id;
            return this;
        }

        public TweenParms OnStart(TweenDelegate.TweenCallback p_function)
        {
            onStart = p_function;
            return this;
        }

        public TweenParms OnUpdate(TweenDelegate.TweenCallback p_function)
        {
            onUpdate = p_function;
            return this;
        }

        public TweenParms OnUpdate(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            onUpdateWParms = p_function;
            onUpdateParms = p_funcParms;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
        {
            onComplete = p_function;
            return this;
        }
    }

    public class Tweener
    {
        internal DG.Tweening.Tween tween;

        public string id { get; internal set; }

        public bool isComplete
        {
            get { return tween.isComplete; }
        }

        public void Kill()
        {
            tween.Kill();
        }

        internal void Complete()
        {
            tween.Complete();
        }
    }

    public class HOTween
    {
        private static readonly List<Tweener> tweens = new List<Tweener>();

        static HOTween()
        {
            EngineLoop.Resetting += tweens.Clear;
        }

        /// <summary>Tweens p_target's member named in p_parms to its end value over p_duration seconds.</summary>
        public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
        {
            var type = p_target.GetType();
            var property = type.GetProperty(p_parms.propertyName, BindingFlags.Public | BindingFlags.Instance);
            var field = property == null ? type.GetField(p_parms.propertyName, BindingFlags.Public | BindingFlags.Instance) : null;
            var valueType = property != null ? property.PropertyType : field.FieldType;
            Func<object> getter = property != null ? () => property.GetValue(p_target) : () => field.GetValue(p_target);
            Action<object> setter = property != null ? value => property.SetValue(p_target, value) : value => field.SetValue(p_target, value);

            var tweener = new Tweener { id = p_parms.id };
            if (valueType == typeof(float))
            {
                tweener.tween = Create(getter, setter, Convert.ToSingle(p_parms.endValue), p_duration, TweenPlugins.Float);
            }
            else if (valueType == typeof(Vector2))
            {
                tweener.tween = Create(getter, setter, (Vector2)p_parms.endValue, p_duration, TweenPlugins.Vector2);
            }
            else if (valueType == typeof(Vector3))
            {
                tweener.tween = Create(getter, setter, (Vector3)p_parms.endValue, p_duration, TweenPlugins.Vector3);
            }
            else
            {
                // Any member type other than float, Vector2 or Vector3 is treated as Color, so an
                // int or Quaternion end value throws InvalidCastException in this cast, while
                // HOTween tweens such types through its own plugins.
                tweener.tween = Create(getter, setter, (Color)p_parms.endValue, p_duration, TweenPlugins.Color);
            }

            var tween = tweener.tween;
            tween.target = p_target;
            tween.id = p_parms.id;
            tween.delay = p_parms.delay;
            tween.easeType = (Ease)Enum.Parse(typeof(Ease), p_parms.easeType.ToString().Replace("Ease", ""));
            tween.onStart = p_parms.onStart == null ? null : new TweenCallback(p_parms.onStart);
            tween.onComplete = p_parms.onComplete == null ? null : new TweenCallback(p_parms.onComplete);
            if (p_parms.onUpdate != null)
            {
                tween.onUpdate = new TweenCallback(p_parms.onUpdate);
            }
            else if (p_parms.onUpdateWParms != null)
            {
                var callbackData = new TweenEvent(p_parms.onUpdateParms);
                tween.onUpdate = () => p_parms.onUpdateWParms(callbackData);
            }
            tween.onKill = () => tweens.Remove(tweener);
            tweens.Add(tweener);
            return tweener;
        }

        private static DG.Tweening.Tween Create<T>(Func<object> getter, Action<object> setter, T endValue, float duration, TweenPlugin<T> plugin)
        {
            return TweenManager.Add(new TweenerCore<T>(() => (T)getter(), value => setter(value), endValue, duration, plugin));
        }

        /// <summary>Completes the tweens with this id; returns how many.</summary>
        public static int Complete(string p_id)
        {
            return ForEachWithId(p_id, tweener => tweener.Complete());
        }

        /// <summary>Kills the tweens with this id; returns how many.</summary>
        public static int Kill(string p_id)
        {
            return ForEachWithId(p_id, tweener => tweener.Kill());
        }

        private static int ForEachWithId(string p_id, Action<Tweener> action)
        {
            var found = tweens.FindAll(tweener => tweener.id == p_id);
            found.ForEach(action);
            return found.Count;
        }
    }
}
