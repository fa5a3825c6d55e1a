using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu
{
	/// <summary>
	/// A ReactiveProperty that tells a new value from the current one by the given equality, so no
	/// boxing comparer is needed.
	/// </summary>
	public class OptimizedReactiveProperty<T> : ReactiveProperty<T>
	{
		private readonly IEqualityComparer<T> equalityComparer;

		public OptimizedReactiveProperty(Func<T, T, bool> equals, Func<T, int> getHashCode, T initialValue)
			: base(initialValue)
		{
			equalityComparer = new Comparer(equals, getHashCode);
		}

		protected override IEqualityComparer<T> EqualityComparer
		{
			get { return equalityComparer ?? base.EqualityComparer; }
		}

		private class Comparer : IEqualityComparer<T>
		{
			private readonly Func<T, T, bool> equals;
			private readonly Func<T, int> getHashCode;

			public Comparer(Func<T, T, bool> equals, Func<T, int> getHashCode)
			{
				this.equals = equals;
				this.getHashCode = getHashCode;
			}

			public bool Equals(T x, T y) { return equals(x, y); }

			public int GetHashCode(T obj) { return getHashCode(obj); }
		}
	}
}
