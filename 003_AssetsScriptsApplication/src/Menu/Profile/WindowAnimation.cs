/*
 * Plays a dialog's enter and exit animations through DialogManager and guards them with a small
 * state machine. Enter and exit start only from Idle. Each one creates the DialogManager if none
 * exists, rechecks state after every wait, and waits for the animation callback. CloseAsync runs
 * the exit, destroys objectRoot and emits closed. OnDestroy emits closed too, and the Destroyed
 * state stops a pending close from emitting again.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UniRx;
using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Menu.Profile
{
	public class WindowAnimation : MonoBehaviour, IWindowAnimation
	{
		private enum States
		{
			Idle,
			Entering,
			Exiting,
			Exited,
			Closed,
			Destroyed,
		}

		[SerializeField]
		private GameObject objectRoot;
		[SerializeField]
		private GameObject graphicRoot;
		[SerializeField]
		private bool enterAutomatically = true;

		/// <summary>
		/// Because this is a ReplaySubject, subscribers that arrive after closing still receive the
		/// signal and the completion.
		/// </summary>
		private readonly ReplaySubject<Unit> onClosed = new ReplaySubject<Unit>();

		/// <summary>
		/// Starts as Idle, the default enum value.
		/// </summary>
		private States state;

		private void Start()
		{
			if (this.enterAutomatically)
			{
				this.EnterAsync()
					.Subscribe()
					.AddTo(this);
			}
		}

		private void OnDestroy()
		{
			// Marking Destroyed makes any pending coroutine stop or skip its destroy and emit
			// steps.
			this.state = States.Destroyed;
			this.onClosed.OnNext(Unit.Default);
			this.onClosed.OnCompleted();
		}

		public IObservable<Unit> EnterAsync()
		{
			return Observable.FromCoroutine(this.EnterAsyncCoroutine)
				.ObserveOnMainThread();
		}

		private IEnumerator EnterAsyncCoroutine()
		{
			if (this.state != States.Idle) { yield break; }

			if (this.graphicRoot == null) { yield break; }

			this.state = States.Entering;

			if (DialogManager.Instance == null)
			{
				yield return DialogManager.CreateDialogManagerAsync();
				if (DialogManager.Instance == null) { yield break; }
			}

			// State is rechecked because the object may have been destroyed while the manager was
			// being created.
			if (this.state != States.Entering) { yield break; }

			if (this.graphicRoot == null) { yield break; }

			var completed = false;
			DialogManager.Instance.StartDialogAnimation(this.graphicRoot, () => { completed = true; });
			yield return new WaitWhile(() => !completed);

			// The state returns to Idle only if nothing changed it during the animation.
			if (this.state == States.Entering)
			{
				this.state = States.Idle;
			}
		}

		public IObservable<Unit> ExitAsync()
		{
			return Observable.FromCoroutine(this.ExitAsyncCoroutine)
				.ObserveOnMainThread();
		}

		private IEnumerator ExitAsyncCoroutine()
		{
			if (this.state != States.Idle) { yield break; }

			if (this.graphicRoot == null) { yield break; }

			this.state = States.Exiting;

			if (DialogManager.Instance == null)
			{
				yield return DialogManager.CreateDialogManagerAsync();
				if (DialogManager.Instance == null) { yield break; }
			}

			if (this.state != States.Exiting) { yield break; }

			if (this.graphicRoot == null) { yield break; }

			var completed = false;
			DialogManager.Instance.EndDialogAnimation(this.graphicRoot, () => { completed = true; });
			yield return new WaitWhile(() => !completed);

			if (this.state == States.Exiting)
			{
				// Exited is not Idle, so neither enter nor exit can run again after an exit.
				this.state = States.Exited;
			}
		}

		public IObservable<Unit> CloseAsync()
		{
			return Observable.FromCoroutine(this.CloseAsyncCoroutine)
				.ObserveOnMainThread();
		}

		private IEnumerator CloseAsyncCoroutine()
		{
			// If exit could not start, for example while still Entering, it ends at once and the
			// close goes ahead without the exit animation.
			yield return this.ExitAsync().ToYieldInstruction();

			if (this.state != States.Destroyed && this.objectRoot != null)
			{
				UnityEngine.Object.Destroy(this.objectRoot);
			}

			if (this.state != States.Destroyed)
			{
				this.state = States.Closed;
				this.onClosed.OnNext(Unit.Default);
				this.onClosed.OnCompleted();
			}
		}

		public IObservable<Unit> ObserveClosed()
		{
			return this.onClosed;
		}
	}
}
