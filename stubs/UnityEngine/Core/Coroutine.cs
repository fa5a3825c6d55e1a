// Stand-in for the Unity engine: coroutines and what they can yield. EngineLoop resumes a coroutine
// after `yield return null` (or any other value) on the next frame, after WaitForSeconds when that
// much game time has passed, after WaitForEndOfFrame at the end of the frame, after a Coroutine when
// it ends and after an AsyncOperation when it is done; a yielded IEnumerator (a
// CustomYieldInstruction among them) runs nested until it ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal bool waitInEndOfFrame;
        internal float resumeAt;
        internal bool done;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float waitUntil;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public float waitTime { get; set; }
        public override bool keepWaiting
        {
            get
            {
                if (waitUntil == 0f) waitUntil = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < waitUntil) return true;
                waitUntil = 0f;
                return false;
            }
        }
    }

    // Something the engine finishes in the background (a scene load, a web request); done when isDone.
    public class AsyncOperation : YieldInstruction
    {
        bool m_IsDone;
        Action<AsyncOperation> m_Completed;

        public bool isDone { get { return m_IsDone; } }
        public virtual float progress { get { return m_IsDone ? 1f : 0f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add { if (m_IsDone) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }

        // Marks the operation done and tells those that wait for it.
        protected internal void Complete()
        {
            if (m_IsDone) return;
            m_IsDone = true;
            var handlers = m_Completed;
            m_Completed = null;
            handlers?.Invoke(this);
        }
    }
}
