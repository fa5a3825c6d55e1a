using System;
using System.Collections.Generic;

namespace Assets.Scripts.Collections
{
	/// <summary>
	/// The handle Push returns: disposing it takes the entry out of the stack.
	/// </summary>
	public interface IDisposableElement : IDisposable
	{
	}

	public interface IWeedableStack<T> : IEnumerable<T>
	{
		int Count { get; }

		IDisposableElement Push(T item);

		T Peek();
	}
}
