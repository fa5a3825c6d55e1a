/*
 * Button contract with visibility and activation toggles and a click stream.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public interface IButton
	{
		void Show();
		void Hide();

		void Activate();
		void Deactivate();

		IObservable<Unit> ObserveClicked();
    }
}
