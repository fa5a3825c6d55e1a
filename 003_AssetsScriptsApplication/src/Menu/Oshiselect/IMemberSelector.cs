/*
 * Member list that also marks a selected thumbnail, toggles a decide button and reports oshimen
 * change requests.
 */
using System;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IMemberSelector : IMemberList
	{
		void EnableButtonToDecide();

		void DisableButtonToDecide();

		void SelectElement(IMemberThumbnail element);

		IObservable<Unit> ObserveChangeOshimen();
	}
}
