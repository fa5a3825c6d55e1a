/*
 * Drives one gacha draw button from a GachaElement: label, enabled state, payment icon, price and
 * badge. SetButton and SetButtonAgain share SetButtonCommon, which hides the button when the
 * element is null. SetButton also passes itself as the badge's reset callback, so the same element
 * is drawn again when the countdown ends. Clicks are exposed as a stream of the element current at
 * click time.
 */
using System;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.GachaCommon;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaButton : MonoBehaviour
	{
		[SerializeField]
		private UIButton button;

		[SerializeField]
		private Text label;
		[SerializeField]
		private Text labelDisabled;

		[SerializeField]
		private GameObject labelAgain;
		[SerializeField]
		private GameObject labelAgainDisabled;

		[SerializeField]
		private PayIcon icon;
		[SerializeField]
		private Text price;
		[SerializeField]
		private GameObject priceDiscountObj;
		[SerializeField]
		private Text priceOriginal;
		[SerializeField]
		private Text priceDiscount;

        [SerializeField]
        private GachaBadge badge;

		private GachaElement element;

		/// <summary>
		/// Each call makes a new Subject with its own button subscription, tied to this component.
		/// Clicks while element is null are dropped.
		/// </summary>
		public IObservable<GachaElement> OnClickAsObservable()
		{
			var subject = new Subject<GachaElement>();
			this.button.onClick.AsObservable().Where(_ => this.element != null).Subscribe(_ => subject.OnNext(this.element)).AddTo(this);
			return subject;
		}

		public void SetButton(GachaElement elm)
		{
			if (this.badge != null)
			{
                // Stopped first, so an earlier countdown cannot call back with the previous
                // element once this one is set.
                this.badge.StopResetTimer();
			}

			if (!this.SetButtonCommon(elm)) { return; }
            // 再計算処理が残っているので同じ要素を渡し再度呼びなおすときに必要
			if (this.badge != null)
			{
                this.badge.SetBadge(elm, this.SetButton);
			}
		}

		public void SetButtonAgain(GachaElement elm)
		{
			if (!this.SetButtonCommon(elm)) { return; }

			bool isDisabled = elm.IsDisabled();
			this.labelAgain.SetActive(!isDisabled);
			this.labelAgainDisabled.SetActive(isDisabled);

			if (this.badge != null)
			{
                // With a null callback, the badge starts no countdown for this button.
                this.badge.SetBadge(elm, null);
			}
		}

		private bool SetButtonCommon(GachaElement elm)
		{
			this.element = elm;
			// A null element hides the button; the rest of the setup is then skipped and false is
			// returned.
			this.gameObject.SetActive((elm != null));

			if (this.element == null) { return false; }

			bool isDisabled = elm.IsDisabled();

			this.button.interactable = !isDisabled;
			this.label.gameObject.SetActive(!isDisabled);
			this.labelDisabled.gameObject.SetActive(isDisabled);

			string text = elm.ButtonLotLabel();
			this.label.text = text;
			this.labelDisabled.text = text;

			this.icon.SetIcon(elm.pay);
            this.icon.SetTicketIcon(elm.gacha.ticket);
			this.price.text = GachaUtil.NumToCommaStr(elm.price);
			return true;
		}

		[System.Serializable]
		private class PayIcon
		{
            [SerializeField]
            private GachaTicketIcon ticketIcon;
			[SerializeField]
			private Image coin;
			[SerializeField]
			private Image ticket;
			[SerializeField]
			private Image friend;

			public void SetIcon(Model.Gacha.Pay pay)
			{
				Image obj;
				// Point uses the friend image, Item uses the ticket image, and any other value
				// uses the coin image.
				switch (pay)
				{
					case Model.Gacha.Pay.Point: obj = this.friend; break;
					case Model.Gacha.Pay.Item:  obj = this.ticket; break;
					default: obj = this.coin; break;
				}

				// If the chosen image is unassigned, every icon keeps its previous state.
				if (obj == null)
				{
					Debug.LogError("target icon is not set");
					return;
				}

				Image[] targets = { this.coin, this.ticket, this.friend };
				foreach (var target in targets)
				{
					if (target != null)
					{
						target.enabled = false;
					}
				}

				obj.enabled = true;
			}

            public void SetTicketIcon(Quanonia.Item ticket)
			{
				// The sprite is left as it is when the ticket image is unassigned or the gacha has
				// no ticket item. Otherwise it is looked up by the item's resource_id.
				if(this.ticket != null && ticket != null)
				{
					this.ticket.sprite = this.ticketIcon.FindOrDefault(ticket.resource_id);
				}
			}
		}
	}
}
