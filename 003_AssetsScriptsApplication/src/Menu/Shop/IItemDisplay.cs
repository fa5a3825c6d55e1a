/*
 * Shop item row view: setters for text, price, quantity, stock, resale and limit times, icon and
 * card, plus show and hide pairs. The buy button can be enabled or disabled separately from its
 * visibility.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IItemDisplay
	{
		void Show();

		void Hide();

		void SetItemName(string value);

		void SetDescription(string value);

		void SetDetails(string value);

		void ShowPrice();

		void HidePrice();

		void SetPrice(Price value);

		void SetQuantity(long value);

		void SetStockCount(StockCount value);

		void SetTimeToResale(Time value);

		void SetLimitTime(LimitTime value);

		void ShowPossessionIcon();

		void HidePossessionIcon();

		void ShowOnlyIcon ();

		void HideOnlyIcon ();

		void ShowButtonToBuy();

		void HideButtonToBuy();

		void EnableButtonToBuy();

		void DisableButtonToBuy();

		void SetIconResourceId(long value);

		void SetCard(MasterCard card);

		IObservable<Unit> ObserveBuy();
	}
}
