/*
 * A scene with no content of its own. Its scene name is the empty scene, and its typed Initialize
 * is sealed to only log an error, so each subclass does its work in Branch.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    public abstract class BranchBase<T> : Base<T>, IBranchScene
    {
        protected BranchBase(State next = State.Next, string sequenceName = null) : base(next, sequenceName)
        {
            SetSceneName(EmptyScene);
        }

        protected BranchBase(BranchBase<T> other) : base(other)
        {
        }

        public sealed override IEnumerator Initialize(T arg)
        {
            Debug.LogError("Do not reach");
            yield break;
        }

        protected abstract void Branch(T arg);

        public void BranchScene(object arg)
        {
            // A non-null arg that is not a T throws InvalidCastException before Branch runs.
            Branch((T) arg);
        }
    }
}
