/*
 * Sends the chosen photo id to the server in a POST request. Afterwards it shows a completion OK
 * dialog and waits until that dialog is gone. The back key is ignored until both steps finish, and
 * PhotoSettings updates its used id only when this observable completes.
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
	public class SelectPhotoService : ISelectPhotoService
	{
		public IObservable<Unit> SelectPhotoAsync (PhotoId photoId)
		{
			// The dialog starts only after the request coroutine ends, and both steps run on the
			// main thread.
			return Observable
				.FromCoroutine(() => SelectPhotoAsyncCoroutine(photoId))
				.ObserveOnMainThread()
				.ChainTo(NotifyCompletionAsync)
				.IgnoreBackKeyUntilCompleted();
		}

		private static IEnumerator SelectPhotoAsyncCoroutine(PhotoId photoId)
		{
			var client = new SimpleHttpClient<Proto.Nocontent>("user/oshimenpicture");
			// The id is sent as its Value's string form under the member_picture_id form
			// parameter.
			client.Parameters["member_picture_id"] = photoId.Value.ToString();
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
			// The coroutine finishes, and the chain completes, only once the dialog object has
			// been destroyed.
			yield return new WaitWhile(() => dialog != null);
		}
	}
}
