/*
 * Runs the whole flow of changing the chosen member, as an observable whose coroutine starts on
 * subscribe and runs on the main thread. It creates the confirmation dialog and polls each frame
 * for decide, cancel or close. Without a decision it closes the dialog and throws
 * ChangingCancelError, which reaches the subscriber as an error. After a decision it posts the
 * member id to the server while the dialog's exit animation plays. It then shows the completion
 * dialog, waits for it to close and closes the confirmation dialog.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Oshiselect;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Pcommon;
using Proto;
using System;
using System.Collections;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class ChangingService : IChangingService
	{
		private readonly GameObject confirmationDialogPrefab;

		private readonly GameObject completionDialogPrefab;

		public ChangingService(GameObject confirmationDialogPrefab, GameObject completionDialogPrefab)
		{
			// Both prefabs are required up front, and each is checked again before use, because a
			// Unity object destroyed later compares equal to null.
			if (confirmationDialogPrefab == null)
			{
				throw new ArgumentNullException("confirmationDialogPrefab");
			}

			if (completionDialogPrefab == null)
			{
				throw new ArgumentNullException("completionDialogPrefab");
			}

			this.confirmationDialogPrefab = confirmationDialogPrefab;
			this.completionDialogPrefab = completionDialogPrefab;
		}

		public IObservable<Unit> ChangeAsync(IMember member)
		{
			if (member == null)
			{
				throw new ArgumentNullException("member");
			}

			return Observable
				.FromCoroutine(() => ChangeAsyncCoroutine(member))
				.ObserveOnMainThread();
		}

		private IEnumerator ChangeAsyncCoroutine(IMember member)
		{
			if (member == null)
			{
				throw new ArgumentNullException("member");
			}

			if (confirmationDialogPrefab == null)
			{
				throw new InvalidOperationException("Prefab has been destroyed.");
			}

			var confirmationDialogObject = UnityEngine.Object.Instantiate(confirmationDialogPrefab);
			var confirmationDialog = confirmationDialogObject.GetComponent<ChangingConfirmationDialog>();

			// The copy is destroyed before the throw, so a prefab without the component leaves no
			// stray object in the scene.
			if (confirmationDialog == null)
			{
				UnityEngine.Object.Destroy(confirmationDialogObject);
				throw new InvalidOperationException(string.Format("Component <{0}> is not found.", typeof(ChangingConfirmationDialog).Name));
			}

			confirmationDialog.SetMemberName(member.Profile.MemberName);

			// These flags are set by the subscriptions below and read by the polling loop. The
			// subscriptions end with the dialog object.
			var confirmed = false;
			var canceled = false;
			var closed = false;

			confirmationDialog
				.ObserveDecide()
				.Subscribe(_ => confirmed = true)
				.AddTo(confirmationDialogObject);

			confirmationDialog
				.ObserveCancel()
				.Subscribe(_ => canceled = true)
				.AddTo(confirmationDialogObject);

			confirmationDialog
				.ObserveClosed()
				.Subscribe(_ => closed = true)
				.AddTo(confirmationDialogObject);

			confirmationDialog.enabled = true;
			confirmationDialogObject.SetActive(true);

			// The loop always waits at least one frame and continues until any one of the three
			// signals arrives.
			do
			{
				yield return new WaitForEndOfFrame();
			} while (!confirmed && !canceled && !closed);

			// Reached on cancel, or when the dialog was destroyed without a decision. A dialog
			// that is already destroyed needs no close.
			if (!confirmed)
			{
				if (!closed)
				{
					yield return confirmationDialog.CloseAsync().ToYieldInstruction();
				}

				throw new ChangingCancelError();
			}

			// The server request and the exit animation run side by side, and the flow continues
			// only after both have finished.
			yield return Observable.WhenAll(
					SendToServer(member.MemberId),
					confirmationDialog.ExitAsync())
				.ToYieldInstruction();

			// By this point the change has been sent, so problems with the completion dialog are
			// only logged and the flow still ends normally.
			if (completionDialogPrefab == null)
			{
				Debug.LogError("Prefab has been destroyed.");
			}
			else
			{
				var completionDialogObject = UnityEngine.Object.Instantiate(completionDialogPrefab);
				var completionDialog = completionDialogObject.GetComponent<ChangingCompletionDialog>();

				if (completionDialog == null)
				{
					Debug.LogError(string.Format("Component <{0}> is not found.", typeof(ChangingCompletionDialog).Name));
					UnityEngine.Object.Destroy(completionDialogObject);
				}
				else
				{
					completionDialog.enabled = true;
					completionDialogObject.SetActive(true);

					// The confirmation dialog is removed only after the completion dialog is
					// active, so no frame shows neither dialog.
					if (!closed)
					{
						yield return confirmationDialog.CloseAsync().ToYieldInstruction();
					}

					// This completes when the completion dialog is destroyed, because its
					// OnDestroy emits the closed signal.
					yield return completionDialog.ObserveClosed().ToYieldInstruction();
				}
			}

			// This covers the paths where the completion dialog could not be shown. If the dialog
			// was already closed above, CloseAsync returns at once because its state is Closed.
			if (!closed)
			{
				yield return confirmationDialog.CloseAsync().ToYieldInstruction();
			}
		}

		private static IObservable<Unit> SendToServer(long memberId)
		{
			return Observable
				.FromCoroutine(() => SendToServerCoroutine(memberId))
				.ObserveOnMainThread();
		}

		private static IEnumerator SendToServerCoroutine(long memberId)
		{
			var client = new SimpleHttpClient<Proto.Nocontent>(
				"user/oshimen",
				null,
				InteractableMask.Connecting,
				ScreenMask.Connecting);

			// The member id is sent as its decimal string, for example 42 becomes "42".
			client.Parameters["oshimen_id"] = memberId.ToString();

			yield return client.Post();
		}
	}
}
