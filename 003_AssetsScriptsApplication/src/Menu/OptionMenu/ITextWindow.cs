/*
 * Window that takes a title and body text and reports when it is closed.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.OptionMenu
{
	public interface ITextWindow
	{
		void SetTitle(string value);

		void SetBody(string value);
		
		IObservable<Unit> ObserveClosed();
	}
}
