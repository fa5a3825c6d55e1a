/*
 * Generic selector over IListContent elements: adds them asynchronously, toggles visibility, marks
 * a selection and reports decide presses.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IContentSelector<TContent> where TContent : class, IListContent
	{
		IObservable<TContent> AddAsync();
		void Show();
		void Hide();

		void ShowContents();
		void HideContents();
		
		void EnableButtonToDecide();
		void DisableButtonToDecide();
		
		/// <summary>
		/// Takes any IListContent, not only TContent.
		/// </summary>
		void SelectElement(IListContent element);
		
		IObservable<Unit> ObserveDecide();
	}
}
