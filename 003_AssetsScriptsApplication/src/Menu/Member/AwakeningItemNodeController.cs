/*
 * Shows an item's held count against a required count, colours the held count by whether it meets
 * the requirement, and exposes its button and item rect to callers.
 */
namespace Assets.Scripts.Application.Menu.Member
{
	using System;
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.UI;
	using Quanonia;
	using Assets.Scripts.Application.Menu.Common;
	using Assets.Scripts.Application.UI;

	public class AwakeningItemNodeController : ItemIconNodeController
	{

		[SerializeField]
		private UIButton button;

		[SerializeField]
		private UINumberText itemNum;

		[SerializeField]
		private UINumberText itemMax;

		[SerializeField]
		private RectTransform itemRectTransform;

		[NonSerialized]
		public GameObject ObjLoadingIcon;

		[NonSerialized]
		public Item MaterItem;

		public void SetItemNum(int num, int max, Color colorOK, Color colorNG)
		{
			this.itemNum.Number = num;
			this.itemMax.Number = max;
			// Exactly reaching the requirement counts as enough: num 5, max 5 gets colorOK, while
			// 4 of 5 gets colorNG.
			if (num >= max)
			{
				this.itemNum.SetColor(colorOK);
			}
			else
			{
				this.itemNum.SetColor(colorNG);
			}
		}

		/// <summary>
		/// Listeners accumulate, so calling this twice makes one click run both actions.
		/// </summary>
		public void SetButtonOnClick(UnityAction action)
		{
			(this.button).onClick.AddListener(action);
		}

		public RectTransform GetItemRectTransform()
		{
			return this.itemRectTransform;
		}

	}

}
