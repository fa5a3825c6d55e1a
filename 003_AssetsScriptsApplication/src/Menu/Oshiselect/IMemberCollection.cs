/*
 * Enumerable set of members, with lookup by id and streams for the count, each member, additions
 * and removals.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IMemberCollection : IEnumerable<IMember>
	{
		IMember GetById(long memberId);

		IObservable<int> ObserveCount();

		IObservable<IMember> ObserveMember();

		IObservable<IMember> ObserveMemberAdded();

		IObservable<IMember> ObserveMemberRemoved();
	}
}
