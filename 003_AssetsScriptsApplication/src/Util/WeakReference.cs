/*
 * Typed wrapper over System.WeakReference: Target and TryGetTarget cast the held object to T,
 * yielding null or false once it is collected or when it is not a T.
 */
using System;

namespace Assets.Scripts.Application.Util
{
	public class WeakReference<T> : WeakReference where T : class
	{

		public WeakReference (T target) : base(target)
		{
		}

		public new T Target
		{
			get { return base.Target as T; }
			set { base.Target = value; }
		}


		/// <summary>
		/// Target の取得をトライします
		/// </summary>
		/// <param name="target">成功した場合には、取得したTargetを入れて返します</param>
		/// <returns></returns>
		public bool TryGetTarget(out T target)
		{
			target = base.Target as T;

			return (target != null);
		}
	}
}
