/*
 * Premium gacha layout showing free and paid coin balances, kept in step with stored currency
 * data, along with a ticket count and four draw buttons fed from the gacha and its option.
 * SetLayout prepares the screen before a draw. SetLayoutResult only updates the coin and ticket
 * displays after a draw.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Gacha.Dialog;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.Gacha.Layout
{
	public class PremiumGachaLayout : MonoBehaviour
	{
		[SerializeField] private GameObject coinObj;
		[SerializeField] private Text freeCoin;
		[SerializeField] private Text payCoin;
		[SerializeField] private GameObject ticketObj;
		[SerializeField] private Text ticketName;
		[SerializeField] private Text ticketNum;
		[SerializeField] private GachaButton singlePaidOnly;
		[SerializeField] private GachaButton single;
		[SerializeField] private GachaButton lumpPaidOnly;
		[SerializeField] private GachaButton lump;
		[SerializeField] private GachaShopButton shopButton;

		/// <summary>
		/// Each call builds a new list of the four draw buttons, and the shop button is not among
		/// them.
		/// </summary>
		public List<GachaButton> Buttons
		{
			get
			{
				return new List<GachaButton>
				{
					this.singlePaidOnly,
					this.single,
					this.lumpPaidOnly,
					this.lump,
				};
			}
		}

		public GachaShopButton ShopButton
		{
			get
			{
				return this.shopButton;
			}
		}

		private void Awake()
		{
			UserService.OnUpdateStoredDataAsObserval("currency")
				.Subscribe(_ => 
				{
					this.SetCurrency(UserService.StoredData.currency); 
				})
				.AddTo(this);
			
			this.SetCurrency(UserService.StoredData.currency);
		}

		private void SetCurrency(Dorvatro.Currency currency)
		{
			this.freeCoin.text = GachaUtil.NumToCommaStr(currency.free_coin);
			this.payCoin.text = GachaUtil.NumToCommaStr(currency.pay_coin);
		}

		public void SetLayout(Model.Gacha gacha, Quanonia.GachaOption option)
		{
			// Coins are hidden only for ticket-type gachas. The ticket row also appears for other
			// types when HasTicket is true.
			this.coinObj.SetActive(gacha.GachaType() != Model.Gacha.Type.Ticket);

			var hasTicket = gacha.GachaType() == Model.Gacha.Type.Ticket || gacha.HasTicket();
			this.ticketObj.SetActive(hasTicket);
			if (hasTicket)
			{
				this.ticketName.text = gacha.ticket.name;
				this.ticketNum.text  = gacha.ticketNum.ToString();
			}
			
			this.shopButton.gameObject.SetActive(false);
			// For gacha 40001 without a ticket, all draw buttons are cleared with null, and the
			// shop button shows a price read from the constant table.
			if (gacha.master.id == 40001 && !gacha.HasTicket())
			{
				this.shopButton.SetPrice(MasterUtil.GetConstantValue<string>(ConstantKeyString.gacha_beginner_price_yen));
				this.shopButton.gameObject.SetActive(true);
				this.singlePaidOnly.SetButton(null);
				this.single.SetButton(null);
				this.lumpPaidOnly.SetButton(null);
				this.lump.SetButton(null);
			}
			else
			{
				this.singlePaidOnly.SetButton(gacha.SinglePaid(option));
				this.single.SetButton(gacha.Single(option, false));
				this.lumpPaidOnly.SetButton(gacha.LumpPaid(option));
				this.lump.SetButton(gacha.Lump(option));
			}
		}

		public void SetLayoutResult(GachaElement element)
		{
			var gacha = element.gacha;

			this.coinObj.SetActive(gacha.GachaType() != Model.Gacha.Type.Ticket);

			var hasTicket = gacha.GachaType() == Model.Gacha.Type.Ticket || gacha.HasTicket();
			this.ticketObj.SetActive(hasTicket);
			if (hasTicket)
			{
				this.ticketName.text = gacha.ticket.name;
				if (element.pay == Model.Gacha.Pay.Item)
				{
					// When paid by item, the count shown subtracts the price, floored at 0, so 3
					// tickets at price 5 shows 0.
					this.ticketNum.text  = Mathf.Max(gacha.ticketNum - element.price, 0f).ToString();
				}
				else
				{
					this.ticketNum.text  = gacha.ticketNum.ToString();
				}
			}
		}
	}
}
