/*
 * Base class for list rows: UpdateNode stores the index and the item, subclasses draw it in
 * UpdateNodeInner, and SelectNode reports taps through onSelectNode with the stored Index.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
	public abstract class ScrollListNode : MonoBehaviour, IEquatable<object>
	{
		public Action<int, ScrollListNode> onSelectNode = null;
		public Action<int, IDisposable> onAddContent = null;
		public int Index;

		protected object currentData;

		protected abstract void UpdateNodeInner(object data);

		public void UpdateNode(int index, object data)
		{
			this.Index = index;

			// Index is already set when this runs, but currentData still holds the previous item.
			this.UpdateNodeInner(data);
			this.currentData = data;
		}
		protected void SelectNode()
		{
			if (this.onSelectNode != null) {
				this.onSelectNode(this.Index, this);
			}
		}

		public override bool Equals(object data)
		{
			return this.currentData == data;
		}

		public override int GetHashCode()
		{
			// The hash is constant because Equals depends on currentData, which changes.
			return 0;
		}
		
		public void ClearData()
		{
			this.currentData = null;
		}
	}
}
