/*
 * Changes the chosen member by posting its id as oshimen_id to user/oshimen, exposed as an
 * observable.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Oshiselect;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Proto;
using UniRx;

namespace Assets.Scripts.Application.Menu.FirstOshiselect
{
	public class ChangingService : IChangingService
	{
		public ChangingService()
		{
		}

		public IObservable<Unit> ChangeAsync(IMember member)
		{
			// A null member throws at call time, before any request is built.
			if (member == null)
			{
				throw new ArgumentNullException("member");
			}

			// The result is delivered on the main thread.
			return Observable.FromCoroutine(() => ChangeAsyncCoroutine(member.MemberId))
				.ObserveOnMainThread();
		}

		static private IEnumerator ChangeAsyncCoroutine(long memberId)
		{
			var client = new SimpleHttpClient<Nocontent>("user/oshimen", null,
				InteractableMask.Connecting, ScreenMask.Connecting);

			client.Parameters["oshimen_id"] = memberId.ToString();
			yield return client.Post();
		}
	}
}
