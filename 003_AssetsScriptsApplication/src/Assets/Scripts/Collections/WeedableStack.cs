/*
 * Stack of disposable items where each Push returns a handle; disposing the handle disposes the
 * item and marks its entry dead instead of removing it. Dead entries are skipped by enumeration,
 * Count and Contains and are pruned lazily: Push removes every dead entry, while Peek and Pop only
 * trim dead entries off the top. Enumeration walks the live list from bottom to top, in push
 * order. Clear drops entries without disposing their items, and ICollection.Remove throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Collections
{
	public class WeedableStack<T> : IWeedableStack<T>, ICollection<T>
		where T : class, IDisposable
	{
		/// <summary>
		/// Entries in push order, index 0 being the bottom and the last index the top; dead entries
		/// stay here until a prune.
		/// </summary>
		readonly IList<DisposableElement> internalCollection = new List<DisposableElement>();

		private class Enumerator : IEnumerator<T>
		{
			/// <summary>
			/// This is the stack's own list, so entries removed by a Push during enumeration shift
			/// positions under the enumerator.
			/// </summary>
			IList<DisposableElement> collection;
			bool disposed;
			int index = -1;

			public Enumerator(IList<DisposableElement> collection)
			{
				if(collection == null)
				{
					throw new ArgumentNullException("collection");
				}
				this.collection = collection;
			}

			public bool MoveNext()
			{
				if(disposed)
				{
					throw new ObjectDisposedException(GetType().FullName);
				}

				// Once exhausted, the enumerator stays exhausted instead of moving index past
				// Count again.
				if(index >= collection.Count)
				{
					return false;
				}

				// Skips dead entries; e.g. with entries [A, B(dead), C] the first two calls land
				// on A and then C.
				while(++index < collection.Count)
				{
					if(!collection[index].IsDisposed)
					{
						return true;
					}
				}

				return false;
			}

			public void Reset()
			{
				if(disposed)
				{
					throw new ObjectDisposedException(GetType().FullName);
				}

				index = -1;
			}

			public T Current
			{
				get
				{
					if(disposed)
					{
						throw new ObjectDisposedException(GetType().FullName);
					}

					if(index < 0)
					{
						throw new InvalidOperationException();
					}

					if(index >= collection.Count)
					{
						throw new InvalidOperationException();
					}

					// An entry whose handle was disposed after MoveNext selected it is reported as
					// an error rather than returned.
					if(collection[index].IsDisposed)
					{
						throw new InvalidOperationException();
					}

					return collection[index].Element;
				}
			}

			object IEnumerator.Current
			{
				get { return Current; }
			}

			public void Dispose()
			{
				if(disposed)
				{
					return;
				}

				collection = null;

				disposed = true;
			}
		}

		#region IEnumerator<T> implementation

		public IEnumerator<T> GetEnumerator()
		{
			return new Enumerator(internalCollection);
		}

		#endregion

		#region IEnumerator<T> implementation

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region ICollection<T> implementation

		void ICollection<T>.Add(T item)
		{
			if(item == null)
			{
				throw new ArgumentNullException("item");
			}
			Push(item);
		}

		public void Clear()
		{
			internalCollection.Clear();
		}

		/// <summary>
		/// Compares by reference, so an equal but distinct object is not found; dead entries never
		/// match.
		/// </summary>
		public bool Contains(T item)
		{
			return internalCollection
				.Where(x => !x.IsDisposed)
				.Any(x => ReferenceEquals(x.Element, item));
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			if(arrayIndex < 0)
			{
				throw new ArgumentOutOfRangeException("arrayIndex");
			}

			var currentArrayIndex = arrayIndex;
			// Copies live items in push order starting at arrayIndex.
			foreach(var element in this)
			{
				array[currentArrayIndex++] = element;
			}
		}

		bool ICollection<T>.Remove(T item)
		{
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Counts live entries in a linear pass, so it can be smaller than the internal list's
		/// size.
		/// </summary>
		public int Count
		{
			get
			{
				int count = 0;
				for(int i = 0; i < internalCollection.Count; i++)
				{
					if(!internalCollection[i].IsDisposed)
					{
						count++;
					}
				}
				return count;
			}
		}

		public bool IsReadOnly
		{
			get { return false; }
		}
        #endregion

        #region IStack<T> implementation

        public T Peek()
		{
			// Trims dead entries off the top so the last entry is live; e.g. [A, B(dead), C(dead)]
			// becomes [A] and A is returned.
			CleanupTail();

			if (internalCollection.Count == 0) {
				throw new InvalidOperationException ();
			}

			return internalCollection[internalCollection.Count - 1].Element;
		}

		public T Pop()
		{
			var value = Peek();
			// Peek has already trimmed the top, so this removes the same live entry it returned;
			// the popped item is not disposed.
			internalCollection.RemoveAt(internalCollection.Count - 1);
			return value;
		}

		private void CleanupTail()
		{
			for(int i = internalCollection.Count - 1; i >= 0; i--)
			{
				if(!internalCollection[i].IsDisposed)
				{
					break;
				}
				internalCollection.RemoveAt(i);
			}
		}

		#endregion

		#region IWeedableStack<T> implementation

		public IDisposableElement Push(T item)
		{
			if (item == null) {
				throw new ArgumentNullException ("item");
			}

			Cleanup();

			var element = new DisposableElement(item);
			internalCollection.Add(element);

			return element;
		}

		class DisposableElement : IDisposableElement
		{
			readonly T elementReference;

			bool disposed;

			public DisposableElement(T elementReference)
			{
				if(elementReference == null)
				{
					throw new ArgumentNullException("elementReference");
				}

				this.elementReference = elementReference;
			}

			public void Dispose()
			{
				if(disposed)
				{
					return;
				}

				// The flag is set before the item's Dispose runs, so the entry counts as dead even
				// if that call throws, and repeat calls do nothing.
				disposed = true;
				elementReference.Dispose();
			}

			public bool IsDisposed
			{
				get { return disposed; }
			}

			public T Element
			{
				get { return elementReference; }
			}
		}

		private void Cleanup()
		{
			// Walks backwards so RemoveAt does not shift entries not yet visited.
			for (int i = internalCollection.Count - 1; i >= 0; i--) {
				if (internalCollection [i].IsDisposed) {
					internalCollection.RemoveAt(i);
				}
			}
		}
		#endregion
	}
}
