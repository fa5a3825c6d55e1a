// Stand-in for the uTools tween library's bases (uTweener, uTween<T>) and its alpha tween: a
// component that, after its delay, runs a factor from 0 to 1 over its duration on the frame loop,
// hands it to OnUpdate, then disables itself and fires onFinished.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace uTools
{
    public abstract class uTweener : MonoBehaviour
    {
        public float delay;
        public float duration = 1f;
        public UnityEvent onFinished = new UnityEvent();

        private float factor;
        private float delayLeft;
        private bool started;

        /// <summary>The tween of type T on the object, added when missing, restarted with the duration.</summary>
        public static T Begin<T>(GameObject go, float duration) where T : uTweener
        {
            var comp = go.GetComponent<T>();
            if (comp == null)
            {
                comp = go.AddComponent<T>();
            }
            comp.duration = duration;
            comp.ResetToBeginning();
            comp.enabled = true;
            return comp;
        }

        public void ResetToBeginning()
        {
            factor = 0f;
            started = false;
        }

        public void PlayForward()
        {
            enabled = true;
        }

        protected virtual void Update()
        {
            if (!started)
            {
                started = true;
                delayLeft = delay;
            }
            if (delayLeft > 0f)
            {
                delayLeft -= Time.deltaTime;
                return;
            }
            factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
            var isFinished = factor >= 1f;
            Sample(factor, isFinished);
            if (isFinished)
            {
                enabled = false;
                onFinished.Invoke();
            }
        }

        public void Sample(float factor, bool isFinished)
        {
            OnUpdate(Mathf.Clamp01(factor), isFinished);
        }

        protected abstract void OnUpdate(float factor, bool isFinished);
    }

    public abstract class uTween<T> : uTweener
    {
        public T from;
        public T to;

        public virtual T value { get; set; }

        /// <summary>Puts the start value in place.</summary>
        public void SetCurrentValueToStart()
        {
            value = from;
        }
    }

    /// <summary>Fades the object's CanvasGroup, or else its Graphic.</summary>
    public class uTweenAlpha : uTween<float>
    {
        public override float value
        {
            get
            {
                var group = GetComponent<CanvasGroup>();
                if (group != null)
                {
                    return group.alpha;
                }
                var graphic = GetComponent<Graphic>();
                return graphic != null ? graphic.color.a : 1f;
            }
            set
            {
                var group = GetComponent<CanvasGroup>();
                if (group != null)
                {
                    group.alpha = value;
                    return;
                }
                var graphic = GetComponent<Graphic>();
                if (graphic != null)
                {
                    var color = graphic.color;
                    color.a = value;
                    graphic.color = color;
                }
            }
        }

        protected override void OnUpdate(float factor, bool isFinished)
        {
            value = Mathf.Lerp(from, to, factor);
        }
    }
}
