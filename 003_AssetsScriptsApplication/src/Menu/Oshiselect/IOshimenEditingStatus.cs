/*
 * Oshimen editing state: keeps a selected member apart from the current oshimen and changes
 * oshimen asynchronously by id. It also streams the members, their count, additions, removals, the
 * selection and the interval to the next change.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IOshimenEditingStatus
	{
		IObservable<Unit> ChangeOshimenAsync(long memberId);

		long GetSelectedMemberId();

		IMember GetSelectedMember();
		
		void SelectMemberById (long memberId);

		IMember GetMemberById (long memberId);

		IObservable<TimeSpan> ObserveIntervalToChange();
		
		IObservable<int> ObserveMemberCount ();

		IObservable<IMember> ObserveMember ();

		IObservable<IMember> ObserveMemberAdded ();

		IObservable<IMember> ObserveMemberRemoved ();

		IObservable<IMember> ObserveOshimen ();

		IObservable<IMember> ObserveMemberSelected ();

		IEnumerable<IMember> EnumerateMembers ();
	}
}
