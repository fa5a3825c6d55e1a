/*
 * Turns the untyped scene entry points into typed ones. InitializeWithArg and PreLoadWithArg cast
 * the object argument to T and pass it to the virtual Initialize and PreLoad, which subclasses
 * override. By default, Initialize runs InitializeImmediately and then finishes at once.
 */
using System.Collections;

namespace Assets.Scripts.Application.Scene
{
    public class Base<T> : Base
    {
        public Base(State next = State.Next, string sequanceName = null) : base(next, sequanceName)
        {
        }

        protected Base(Base<T> other) : base(other)
        {
        }

        public override object Clone()
        {
            return new Base<T>(this);
        }

        public sealed override IEnumerator InitializeWithArg(object arg)
        {
            // A non-null arg that is not a T throws InvalidCastException here, and a null arg
            // fails when T is a non-nullable value type.
            yield return Initialize((T) arg);
        }

        public virtual IEnumerator Initialize(T arg)
        {
            InitializeImmediately(arg);
            yield break;
        }

        protected virtual void InitializeImmediately(T arg)
        {
        }

        public sealed override void PreLoadWithArg(object arg)
        {
            base.PreLoadWithArg(arg);
            // The base preload step runs before the typed PreLoad.
            PreLoad((T) arg);
        }

        public virtual void PreLoad(T arg)
        {
        }
    }
}
