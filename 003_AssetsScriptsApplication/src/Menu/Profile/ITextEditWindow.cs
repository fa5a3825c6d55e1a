/*
 * Text edit window opened with initial values; it emits the edited strings as a read-only
 * collection, or a cancel notification.
 */
using System;
using System.Collections.ObjectModel;
using UniRx;

namespace Assets.Scripts.Application.Menu.Profile
{
	public interface ITextEditWindow : IWindow
    {
		void Open(params string[] initialValues);
		IObservable<ReadOnlyCollection<string>> ObserveEditCompleted();
		IObservable<Unit> ObserveEditCanceled();
    }
}
