/*
 * Lets a transform's direct children be walked with foreach or LINQ.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.UnityHelpers
{
    public static class TransformExtensions
    {
        /// <summary>
        /// The direct children, in sibling order.
        /// </summary>
        public static IEnumerable<Transform> AsEnumerable(this Transform transform)
        {
            // The walk is lazy: childCount is read on each step, so children added or removed
            // mid-loop change what is visited.
            for (int i = 0; i < transform.childCount; i++)
            {
                yield return transform.GetChild(i);
            }
        }
    }
}
