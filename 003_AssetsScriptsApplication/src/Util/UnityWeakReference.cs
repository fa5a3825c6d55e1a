/*
 * A weak reference whose IsAlive also reports destroyed Unity objects as dead, not only collected
 * ones.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Util
{
	public class UnityWeakReference<T> : WeakReference<T> where T : Object
	{
		public UnityWeakReference (T target) : base(target)
		{
		}

		public override bool IsAlive
		{
			get
			{
				var target = Target as Object;
				return target != null;
			}
		}
	}
}
