/*
 * Shows one bonus-effect line by pushing its index and description to the list node controller.
 * Root is toggled by Show and Hide. Every setter re-sends both values, so they reach the
 * controller in any call order.
 */
using UnityEngine;
using UniRx;
using Assets.Scripts.Application.Menu.Common;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class BonusEffectDisplay : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;
		[SerializeField]
		private BonusUtilitySimpleListNodeController controller;

		private int index;
		private string description = string.Empty;

		private void Awake()
		{
			this.Refresh();
		}

		public void Show()
		{
			if (this.root != null) { this.root.SetActive(true); }
		}

		public void Hide()
		{
			if (this.root != null) { this.root.SetActive(false); }
		}

		public void SetIndex(int value)
		{
			this.index = value;
			this.Refresh();
		}

		public void SetName(string value)
		{
			// Not Use
		}

		public void SetDescription(string value)
		{
			this.description = value;
			this.Refresh();
		}


		/// <summary>
		/// A null description is sent as an empty string.
		/// </summary>
		private void Refresh()
		{
			if (this.controller != null)
			{
				this.controller.SetText(this.index, this.description ?? string.Empty);
			}
		}
	}
}
