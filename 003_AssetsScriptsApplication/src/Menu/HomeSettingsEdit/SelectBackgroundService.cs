/*
 * Sends the chosen background id to the server in a POST request. Afterwards it shows a completion
 * OK dialog and waits until that dialog is gone. The back key is ignored until the whole chain
 * completes, and nothing runs until the returned observable is subscribed.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Pcommon;
using Proto;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public class SelectBackgroundService : ISelectBackgroundService
	{
		public IObservable<Unit> SelectBackgroundAsync (BackgroundId backgroundId)
		{
			// ChainTo starts the dialog only after the request coroutine finishes, and both
			// continue on the main thread.
			return Observable
				.FromCoroutine(() => SelectBackgroundAsyncCoroutine(backgroundId))
				.ObserveOnMainThread()
				.ChainTo(NotifyCompletionAsync)
				.IgnoreBackKeyUntilCompleted();
		}

		private static IEnumerator SelectBackgroundAsyncCoroutine(BackgroundId backgroundId)
		{
			// The response type is Nocontent, so only the request's completion matters here.
			var client = new SimpleHttpClient<Proto.Nocontent>("user/changebackground");
			client.Parameters["background_id"] = backgroundId.Value.ToString();
			yield return client.Post();
		}

		private static IObservable<Unit> NotifyCompletionAsync()
		{
			return Observable.FromCoroutine (NotifyCompletionAsyncCoroutine).ObserveOnMainThread();
		}

		private static IEnumerator NotifyCompletionAsyncCoroutine()
		{
			var dialog = DialogManager.CreateOkDialog("HomeSettingsEdit/LabelChangingCompletionTitle", "HomeSettingsEdit/LabelChangingCompletionMessageBody");
			BackKeyEvent.AsInterface ().RedirectTo (dialog);
			// A destroyed Unity object compares equal to null, so this waits until the dialog has
			// been closed and destroyed.
			yield return new WaitWhile(() => dialog != null);
		}
	}
}
