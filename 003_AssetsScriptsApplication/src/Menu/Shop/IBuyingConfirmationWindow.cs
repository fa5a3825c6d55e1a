/*
 * Purchase confirmation dialog: setters fill in the item name, number label, price, before and
 * after counts, icon and card. It shows, hides and closes, and reports closed, confirm and cancel.
 */
using System;
using UniRx;
using Assets.Scripts.Application.Menu.OptionMenu;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IBuyingConfirmationWindow
	{
		void ShowWindow();

		void HideWindow();

		void Close();

		void SetItemName (string value);

		void SetLabelForNumber (TextLabel value);

		void SetPrice (Price value);

		void SetNumberOfBefore (long value);

		void SetNumberOfAfter (long value);

		void SetIconResourceId (long value);

		void SetCard(MasterCard value);

		IObservable<Unit> ObserveClosed ();

		IObservable<Unit> ObserveConfirm ();

		IObservable<Unit> ObserveCancel ();
	}
}
