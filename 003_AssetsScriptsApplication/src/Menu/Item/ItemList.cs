using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// The scrolling list of held items: each element is an instance of the element prefab, under
	/// the container, carrying an ItemDisplay.
	/// </summary>
	public class ItemList : MonoBehaviour, IItemList
	{
		[SerializeField]
		private RectTransform container;

		[SerializeField]
		private GameObject elementPrefab;

		public IItemDisplay AddElement()
		{
			if (elementPrefab == null)
			{
				throw new InvalidOperationException("Prefab of element is not set.");
			}
			var instance = Instantiate(elementPrefab, container != null ? (Transform)container : transform);
			var display = instance.GetComponent<ItemDisplay>();
			if (display == null)
			{
				Destroy(instance);
				throw new InvalidOperationException("Component <" + typeof(ItemDisplay).Name + "> is not found.");
			}
			instance.SetActive(true);
			return display;
		}

		public void RemoveElement(IItemDisplay element)
		{
			var display = element as ItemDisplay;
			if (display != null)
			{
				Destroy(display.gameObject);
			}
		}
	}
}
