using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jam
{
    /// <summary>
    /// Frame loops over a span of time: each step (one a frame) hands the progress through the
    /// span to the action.
    /// </summary>
    public static class MathUtil
    {
        /// <summary>
        /// Progress is elapsed time over the span, and may pass 1 on the last frame.
        /// </summary>
        public static IEnumerable<float> Loop(float time, Action<float> action)
        {
            for (var elapsed = 0f; elapsed < time; elapsed += Time.deltaTime)
            {
                var progress = elapsed / time;
                action(progress);
                yield return progress;
            }
        }

        /// <summary>
        /// As Loop, with the progress kept within 0 to 1 and a last step at 1.
        /// </summary>
        public static IEnumerable<float> Loop01(float time, Action<float> action)
        {
            foreach (var progress in Loop(time, action))
            {
                yield return Mathf.Clamp01(progress);
            }
            action(1f);
            yield return 1f;
        }
    }
}
