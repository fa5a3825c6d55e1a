/*
 * Collects tutorial steps, each a function that takes the TutorialManager and returns a coroutine,
 * and hands them out in insertion order through enumeration. Optional waits can wrap a step before
 * and after it.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Common;
using UnityEngine;

namespace Assets.Scripts.Application.Tutorial
{
    public class TutorialSequence : IEnumerable<System.Func<TutorialManager, IEnumerator>>
    {
        public const float WaitDefault = 0.5f;
        public const float WaitDialog = 0.8f;

        private readonly List<System.Func<TutorialManager, IEnumerator>> list = new List<System.Func<TutorialManager, IEnumerator>>();

        public TutorialSequence Add(System.Func<TutorialManager, IEnumerator> func)
        {
            this.list.Add(func);
            return this;
        }

        public TutorialSequence Add(System.Func<TutorialManager, IEnumerator> func, float preWait = 0, float postWait = 0)
        {
            // The one-argument call resolves to the plain Add, not back to this overload. func is
            // called as soon as the wrapped step is invoked, before preWait elapses.
            return Add(mng => WrapToWaitEnumerator(func(mng), preWait, postWait));
        }

        private static IEnumerator WrapToWaitEnumerator(IEnumerator enumerator, float preWait = 0, float postWait = 0)
        {
            if (preWait > 0)
            {
                yield return YieldCache.WaitForSeconds(preWait);
            }

            // Under Unity's coroutine runner a yielded IEnumerator runs to its end before the
            // post-wait starts.
            yield return enumerator;

            if (postWait > 0)
            {
                yield return YieldCache.WaitForSeconds(postWait);
            }
        }

        public IEnumerator<System.Func<TutorialManager, IEnumerator>> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.list.GetEnumerator();
        }
    }
}
