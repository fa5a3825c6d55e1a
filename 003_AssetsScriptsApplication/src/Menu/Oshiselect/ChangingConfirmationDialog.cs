/*
 * Asks the user to confirm changing to a member, showing the member's name inside a localized
 * message. The dialog reports the result through three streams: decide, cancel, and closed when
 * destroyed. ExitAsync only plays the exit animation and leaves the object alive. CloseAsync
 * exits, destroys the object and waits until OnDestroy has run. The states move from Idle to
 * Exited to Closed, and they guard both methods against repeated calls.
 */
using System;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.UI;
using DG.Tweening;
using I2.Loc;
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class ChangingConfirmationDialog : MonoBehaviour
	{
		[SerializeField]
		private GameObject graphicRoot;

		[SerializeField]
		private GameObject contentRoot;

		[SerializeField]
		private UIButton buttonToDecide;

		[SerializeField]
		private UIButton buttonToCancel;

		[SerializeField]
		private Text body;

		/// <summary>
		/// Idle means the dialog is shown. Exited means the exit animation finished but the object
		/// still exists. Closed means OnDestroy has run, and no code leaves that state.
		/// </summary>
		private enum States
		{
			Idle,
			Exited,
			Closed,
		}

		private States state = States.Idle;

		private readonly Subject<Unit> onDecide = new Subject<Unit>();
		private readonly Subject<Unit> onCancel = new Subject<Unit>();
		private readonly Subject<Unit> onClosed = new Subject<Unit>();

		private readonly ReactiveProperty<Fullname> memberName = new ReactiveProperty<Fullname>();

		public ChangingConfirmationDialog()
		{

		}

		private void Start()
		{
			// Both subjects are disposed with the component. Each click handler emits once and
			// then completes, so a subscriber sees at most one decide or one cancel.
			onDecide.AddTo(this);
			onCancel.AddTo(this);

			if (buttonToDecide != null)
			{
				buttonToDecide
					.OnClickAsObservable()
					.Take(1)
					.Subscribe(
						_ =>
						{
							onDecide.OnNext(Unit.Default);
							onDecide.OnCompleted();
						})
					.AddTo(this);
			}

			if (buttonToCancel != null)
			{
				buttonToCancel
					.OnClickAsObservable()
					.Take(1)
					.Subscribe(
						_ =>
						{
							onCancel.OnNext(Unit.Default);
							onCancel.OnCompleted();
						})
					.AddTo(this);
				// The back key acts as cancel.
				BackKeyEvent.AsInterface().RedirectTo(buttonToCancel);
			}

			// The format is looked up once in Start, and the name fills {0}. Because memberName
			// replays its value, SetMemberName works whether it is called before or after Start.
			// If the term has no translation, the format is empty and the body text becomes empty.
			memberName
				.SubscribeWithState2(
					body,
					GetTextByLabel("Profile/LabelOshimenChangingConfirmationMessageBody"),
					(x, ui, format) =>
					{
						if (ui != null)
						{
							ui.text = string.Format(format, x);
						}
					})
				.AddTo(this);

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
			// Closed is set before the signal, so CloseAsync or ExitAsync calls still waiting see
			// it and finish.
			state = States.Closed;
			onClosed.OnNext(Unit.Default);
			onClosed.OnCompleted();
			onClosed.Dispose();
		}

		public IObservable<Unit> CloseAsync()
		{
			if (state == States.Closed)
			{
				// The dialog is already destroyed, so the method completes at once. This makes
				// repeated calls harmless.
				return Observable.ReturnUnit();
			}

			return Observable
				.FromCoroutine(CloseAsyncCoroutine)
				.ObserveOnMainThread();
		}

		private IEnumerator CloseAsyncCoroutine()
		{
			yield return ExitAsync().ToYieldInstruction();

			// The dialog may have been destroyed while the exit animation played, and then it must
			// not be destroyed again.
			if (state != States.Closed)
			{
				Destroy(gameObject);
			}

			// Unity runs Destroy later in the frame, so the coroutine waits until OnDestroy has
			// set Closed.
			yield return new WaitWhile(() => !(state == States.Closed));
		}

		public IObservable<Unit> ExitAsync()
		{
			return Observable
				.FromCoroutine(ExitAsyncCoroutine)
				.ObserveOnMainThread();
		}

		private IEnumerator ExitAsyncCoroutine()
		{
			// An exit that already happened is not replayed. When there is no graphic or manager,
			// the method returns without changing the state.
			if (state == States.Closed || state == States.Exited || graphicRoot == null || DialogManager.Instance == null)
			{
				yield break;
			}

			DialogManager.Instance.EndDialogAnimation(
				graphicRoot,
				() =>
				{
					// Keeps a dialog destroyed during the animation from being marked Exited
					// again.
					if (state != States.Closed)
					{
						state = States.Exited;
					}
				});

			yield return new WaitWhile(() => !(state == States.Exited || state == States.Closed));
		}

		public void SetMemberName(Fullname value)
		{
			memberName.Value = value;
		}

		public IObservable<Unit> ObserveDecide()
		{
			return onDecide;
		}

		public IObservable<Unit> ObserveCancel()
		{
			return onCancel;
		}

		public IObservable<Unit> ObserveClosed()
		{
			return onClosed;
		}

		private static string GetTextByLabel(string label)
		{
			string result;
			// Returns an empty string when the term is missing or its translation is null.
			return LocalizationManager.TryGetTermTranslation(label, out result)
				? result ?? string.Empty
				: string.Empty;
		}
	}
}
