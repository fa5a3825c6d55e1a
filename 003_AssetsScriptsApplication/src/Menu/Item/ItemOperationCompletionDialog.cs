/*
 * A base Unity component for a completion dialog that shows an optional title, body, target count
 * and before/after status text, and tells observers once that it has closed. Subclasses set the
 * texts through protected setters that write reactive properties, and Awake binds those properties
 * to whichever Text fields are assigned. The close signal comes from whichever happens first: the
 * attached window animation completing its close, or the object being destroyed. The shared closed
 * flag keeps that signal to one value followed by completion, and after that the animation calls
 * return an immediate unit.
 */
using System;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Util;
using I2.Loc;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Item
{
	public abstract class ItemOperationCompletionDialog : MonoBehaviour, IItemOperationCompletionDialog
	{
		[SerializeField]
		private Text title = null;
		[SerializeField]
		private Text messageBody = null;
		[SerializeField]
		private Text targetCount = null;
		[SerializeField]
		private Text beforeStatus = null;
		[SerializeField]
		private Text afterStatus = null;
		[SerializeField]
		private bool closeAutomatically = true;
		[SerializeField]
		private GeneralButton buttonToClose = null;

		private readonly StringReactiveProperty titleReactiveProperty = new StringReactiveProperty(string.Empty);
		private readonly StringReactiveProperty messageBodyReactiveProperty = new StringReactiveProperty(string.Empty);
		private readonly IntReactiveProperty targetCountReactiveProperty = new IntReactiveProperty(0);
		private readonly StringReactiveProperty beforeStatusText = new StringReactiveProperty(string.Empty);
		private readonly StringReactiveProperty afterStatusText = new StringReactiveProperty(string.Empty);
		private readonly Subject<Unit> onClosed = new Subject<Unit>();

		/// <summary>
		/// Awake replaces this with an IWindowAnimation found on the same GameObject; otherwise
		/// this fake instance stays in use.
		/// </summary>
		private IWindowAnimation windowAnimation = new FakeWindowAnimation();
		/// <summary>
		/// Once true, ExitAsync, CloseAsync and ObserveClosed return an immediate unit instead of
		/// going to the animation or the subject.
		/// </summary>
		private bool closed = false;
		private bool destroyed = false;

		private void OnDestroy()
		{
			OnDestory();
		}

		/// <summary>
		/// destroyed makes this run at most once. Observers of ObserveClosed are still released
		/// when the object is destroyed before its close animation completed.
		/// </summary>
		protected virtual void OnDestory()
		{
			if (destroyed) { return; }
			destroyed = true;

			if (!closed)
			{
				closed = true;
				onClosed.OnNext(Unit.Default);
				onClosed.OnCompleted();
			}
		}

		protected virtual void Awake()
		{
			var tmp = gameObject.GetComponent<IWindowAnimation>();
			if (tmp != null)
			{
				windowAnimation = tmp;
				// Only completion of the animation's close stream counts; its emitted values are
				// ignored.
				windowAnimation.ObserveClosed().Subscribe(_ => { }, () =>
				{
					if (!closed)
					{
						closed = true;
						onClosed.OnNext(Unit.Default);
						onClosed.OnCompleted();
					}
				}).AddTo(this);
			}

			// Every binding tolerates an unassigned Text field and shows null as empty. The
			// properties replay their current value on subscription, so values set before Awake
			// still appear.
			titleReactiveProperty.SubscribeWithState(title, (x, ui) =>
			{
				if (ui != null) { ui.text = x ?? string.Empty; }
			}).AddTo(this);

			messageBodyReactiveProperty.SubscribeWithState(messageBody, (x, ui) =>
			{
				if (ui != null) { ui.text = x ?? string.Empty; }
			}).AddTo(this);

			targetCountReactiveProperty.SubscribeWithState(targetCount, (x, ui) =>
			{
				// The count is formatted by ParameterTextUtil.SeparatorValue rather than plain
				// ToString.
				if (ui != null) { ui.text = ParameterTextUtil.SeparatorValue(x); }
			}).AddTo(this);

			beforeStatusText.SubscribeWithState(beforeStatus, (x, ui) =>
			{
				if (ui != null) { ui.text = x ?? string.Empty; }
			}).AddTo(this);

			afterStatusText.SubscribeWithState(afterStatus, (x, ui) =>
			{
				if (ui != null) { ui.text = x ?? string.Empty; }
			}).AddTo(this);

			if (closeAutomatically && buttonToClose != null)
			{
				// Take(1) lets only the first click run exit and then close. With
				// closeAutomatically false, something else must close the dialog.
				buttonToClose.ObserveClicked().Take(1).ChainTo(ExitAsync).ChainTo(CloseAsync).Subscribe().AddTo(this);
			}

			if (buttonToClose != null)
			{
				// The back key goes to the close button whenever one is assigned, even when
				// closeAutomatically is false.
				BackKeyEvent.AsInterface().RedirectTo(buttonToClose).AddTo(this);
			}
		}

		protected virtual void Start() { }

		protected void SetTitle(string value) { titleReactiveProperty.Value = value ?? string.Empty; }
		protected void SetMessageBody(string value) { messageBodyReactiveProperty.Value = value ?? string.Empty; }
		public void SetTargetCount(int value) { targetCountReactiveProperty.Value = value; }
		protected void SetBeforeStatusText(string value) { beforeStatusText.Value = value ?? string.Empty; }
		protected void SetAfterStatusText(string value) { afterStatusText.Value = value ?? string.Empty; }

		public IObservable<Unit> EnterAsync() { return windowAnimation.EnterAsync(); }
		public IObservable<Unit> ExitAsync() { return closed ? Observable.ReturnUnit() : windowAnimation.ExitAsync(); }
		public IObservable<Unit> CloseAsync() { return closed ? Observable.ReturnUnit() : windowAnimation.CloseAsync(); }
		public IObservable<Unit> ObserveClosed() { return closed ? Observable.ReturnUnit() : onClosed; }

		/// <summary>
		/// Gives the translation for label, or empty when the term is missing or its translation is
		/// null. A null label throws.
		/// </summary>
		[NotNull]
		protected static string GetTextByLabel(string label)
		{
			if (label == null) { throw new ArgumentNullException("label"); }

			string output;
			return LocalizationManager.TryGetTermTranslation(label, out output) ? output ?? string.Empty : string.Empty;
		}
	}
}
