/*
 * A dialog shown after the change succeeds. Start opens it: it arms the OK button and the back
 * key, activates the content and plays the open animation through DialogManager. Closing plays the
 * exit animation, waits for its callback and then destroys the object. OnDestroy emits
 * ObserveClosed, so any destruction of the dialog counts as closed.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;
using DG.Tweening;
using System;
using System.Collections;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class ChangingCompletionDialog : MonoBehaviour
	{
		[SerializeField]
		private GameObject graphicRoot;

		[SerializeField]
		private GameObject contentRoot;

		[SerializeField]
		private UIButton okButton;

		private readonly Subject<Unit> onClosed = new Subject<Unit>();

		public ChangingCompletionDialog()
		{
		}

		private void Start()
		{
			if (okButton != null)
			{
				// Take(1) lets only the first click start a close, so a double tap cannot run the
				// exit animation twice.
				okButton
					.OnClickAsObservable()
					.Take(1)
					.Subscribe(_ => CloseAsync().Subscribe().AddTo(this))
					.AddTo(this);

				// The back key is redirected to the OK button, so it closes the dialog through the
				// same click path.
				BackKeyEvent.AsInterface().RedirectTo(okButton);
			}

			if (contentRoot != null)
			{
				contentRoot.SetActive(true);
			}

			if (graphicRoot != null && DialogManager.Instance != null)
			{
				DialogManager.Instance.StartDialogAnimation(graphicRoot);
			}
		}

		private void OnDestroy()
		{
			// The signal is raised from OnDestroy rather than from the close path, so
			// ChangingService stops waiting even when the object is destroyed some other way.
			onClosed.OnNext(Unit.Default);
			onClosed.OnCompleted();
			onClosed.Dispose();
		}

		private IObservable<Unit> CloseAsync()
		{
			return Observable
				.FromCoroutine(CloseAsyncCoroutine)
				.ObserveOnMainThread();
		}

		private IEnumerator CloseAsyncCoroutine()
		{
			yield return ExitAsync().ToYieldInstruction();
			Destroy(gameObject);
		}

		private IObservable<Unit> ExitAsync()
		{
			return Observable
				.FromCoroutine(ExitAsyncCoroutine)
				.ObserveOnMainThread();
		}

		private IEnumerator ExitAsyncCoroutine()
		{
			// If there is no graphic or no DialogManager, the animation is skipped and
			// CloseAsyncCoroutine destroys the object at once.
			if (graphicRoot == null || DialogManager.Instance == null)
			{
				yield break;
			}

			var completed = false;

			DialogManager.Instance.EndDialogAnimation(
				graphicRoot,
				() =>
				{
					completed = true;
				});

			// EndDialogAnimation reports the end of the animation only through its callback, so
			// the coroutine polls the flag each frame.
			yield return new WaitWhile(() => !completed);
		}

		public IObservable<Unit> ObserveClosed()
		{
			return onClosed;
		}
	}
}
