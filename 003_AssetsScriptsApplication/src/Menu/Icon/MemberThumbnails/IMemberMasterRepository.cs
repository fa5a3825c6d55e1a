/*
 * Resolves a member name from a numeric id, either synchronously or as an observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
	public interface IMemberMasterRepository
	{
		string GetNameSync(long memberId);

		IObservable<string> GetNameAsync(long memberId);
	}
}
