/*
 * User view for oshimen selection: whether an oshimen is set, its id both now and as a stream, the
 * change interval, the background id, and season dear points per member.
 */
using JetBrains.Annotations;
using Assets.Scripts.Application.Menu.Item;
using UniRx;
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using System;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IUser
	{
		bool IsOshimentSet();

		MemberId GetOshimenId();

		IObservable<MemberId> ObserveOshimenId ();

		IObservable<TimeSpan> ObserveIntervalToChange();

		IObservable<BackgroundId> ObserveBackgroundId ();

		IObservable<DearPoint> ObserveDearPointInCurrentSeason (MemberId memberId);
	}
}
