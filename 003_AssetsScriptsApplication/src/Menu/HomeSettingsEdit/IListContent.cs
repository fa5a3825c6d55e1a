/*
 * Selectable list element that shows or hides itself and its selection icon, and reports clicks.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IListContent
	{
		void Show();
		void Hide();

		void ShowSelectionIcon();
		void HideSelectionIcon();

		IObservable<Unit> ObserveClicked();
	}
}
