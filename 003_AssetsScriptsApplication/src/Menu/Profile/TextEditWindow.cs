/*
 * Presents a window of editable text fields whose complete button is enabled only while every
 * field holds non-blank text. Open fills the fields, shows the buttons, activates the object and
 * signals opened. Complete publishes the current texts and cancel publishes a cancel signal. Both
 * then call Close, which hides the buttons and plays the close animation. The animation's closed
 * signal is forwarded to onClosed, so ObserveClosed fires once the window has finished closing.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using UniRx;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.MenuRoot;

namespace Assets.Scripts.Application.Menu.Profile
{
	public class TextEditWindow : Window, ITextEditWindow
	{
		private enum ButtonVisibilities
		{
			Invisible,
			Visible,
		}

		[UnityEngine.SerializeField]
		private EditableTextUI[] textUis = new EditableTextUI[0];
		[UnityEngine.SerializeField]
		private GeneralButton buttonToComplete;
		[UnityEngine.SerializeField]
		private GeneralButton buttonToCancel;

		private readonly Subject<Unit> onOpened = new Subject<Unit>();
		private readonly Subject<Unit> onClosed = new Subject<Unit>();
		private readonly Subject<ReadOnlyCollection<string>> onEditCompleted = new Subject<ReadOnlyCollection<string>>();
		private readonly Subject<Unit> onEditCanceled = new Subject<Unit>();
		/// <summary>
		/// Holds the shared visibility of the complete and cancel buttons. It starts Invisible, so
		/// both buttons stay hidden from Awake until Open runs.
		/// </summary>
		private readonly ReactiveProperty<ButtonVisibilities> buttonVisibility = new ReactiveProperty<ButtonVisibilities>(ButtonVisibilities.Invisible);

		private IWindowAnimation windowAnimation = new FakeWindowAnimation();

		private void Awake()
		{
			// Falls back to FakeWindowAnimation when no IWindowAnimation component is found, so
			// later calls on windowAnimation need no null check.
			this.windowAnimation = base.GetComponent<IWindowAnimation>() ?? new FakeWindowAnimation();
			// Relays each closed event and the completion of the animation into onClosed, which is
			// the subject ObserveClosed returns.
			this.windowAnimation.ObserveClosed()
				.SubscribeWithState(this.onClosed, (_, s) => s.OnNext(Unit.Default), s => s.OnCompleted())
				.AddTo(this);

			// Ties each subject to this component's lifetime.
			this.onOpened.AddTo(this);
			this.onClosed.AddTo(this);
			this.onEditCompleted.AddTo(this);
			this.onEditCanceled.AddTo(this);

			if (this.buttonToComplete != null)
			{
				this.buttonToComplete.ObserveClicked().AsObservable().Subscribe(_ => this.CompleteEdit()).AddTo(this);
			}

			if (this.buttonToCancel != null)
			{
				this.buttonToCancel.ObserveClicked().AsObservable().Subscribe(_ => this.CancelEdit()).AddTo(this);

				// The back key acts as a click on the cancel button, but only when a cancel button
				// is assigned.
				BackKeyEvent.AsInterface().RedirectTo(
					this.buttonToCancel);
			}

			if (this.textUis != null)
			{
				// Any change in any field re-reads all texts, so validity is always judged over
				// the whole set and never only the edited field.
				this.textUis.Where(x => x != null)
					.Select(x => x.ObserveCurrentValue())
					.Merge()
					.Select(_ => this.GetTexts())
					.SubscribeWithState(this.buttonToComplete, (x, button) =>
					{
						if (button == null) { return; }

						// An empty set fails Any(). For texts ["abc", " "], the second text is
						// blank, so the button is deactivated.
						if (x.Any() && x.All(IsValid))
						{
							button.Activate();
						}
						else
						{
							button.Deactivate();
						}
					})
					.AddTo(this);
			}

			// The UniRx ReactiveProperty pushes its current value on subscribe, so the buttons are
			// hidden here at once.
			this.buttonVisibility
				.SubscribeWithState2(this.buttonToComplete, this.buttonToCancel, (x, button1, button2) =>
				{
					if (button1 != null)
					{
						if (x == ButtonVisibilities.Visible)
						{
							button1.Show();
						}
						else
						{
							button1.Hide();
						}
					}

					if (button2 != null)
					{
						if (x == ButtonVisibilities.Visible)
						{
							button2.Show();
						}
						else
						{
							button2.Hide();
						}
					}
				})
				.AddTo(this);
		}

		/// <summary>
		/// Values map to fields by index. Values beyond the number of fields are ignored, and
		/// fields without a value keep their previous text.
		/// </summary>
		public void Open(params string[] initialValues)
		{
			if (this.textUis != null)
			{
				for (int i = 0; i < initialValues.Length; i++)
				{
					if (i < this.textUis.Length && this.textUis[i] != null)
					{
						this.textUis[i].Set(initialValues[i]);
					}
				}
			}
			this.ShowButtons();
			base.gameObject.SetActive(true);
			this.onOpened.OnNext(Unit.Default);
		}

		void Close()
		{
			// The buttons are hidden before the animation starts, so they cannot be clicked again
			// while it plays.
			this.HideButtons();
			this.windowAnimation.CloseAsync()
				.Subscribe()
				.AddTo(this);
		}


		private ReadOnlyCollection<string> GetTexts()
		{
			// Null fields are skipped, so with null slots a result index can differ from the field
			// index.
			return new ReadOnlyCollection<string>((this.textUis != null) ? GetTexts(this.textUis).ToArray() : Enumerable.Empty<string>().ToArray());
		}

		private static System.Collections.Generic.IEnumerable<string> GetTexts(
			System.Collections.Generic.IEnumerable<EditableTextUI> textUis)
		{
			return textUis.Where(x => x != null).Select(x => x.Get());
		}

		/// <summary>
		/// Whitespace-only text fails, including tabs and ideographic spaces. An empty string also
		/// matches the pattern and so is invalid.
		/// </summary>
		private static bool IsValid(string text)
		{
			if (text == null) {
				throw new ArgumentNullException("text");
			}

			var ustfpatt = new System.Text.RegularExpressions.Regex(
				@"^(\s|\t|　)*$");
			if (ustfpatt.IsMatch(text))
			{
				return false;
			}

			return true;
		}

		private void CompleteEdit()
		{
			// Texts are read at click time and emitted before Close starts.
			var results = this.GetTexts();
			this.onEditCompleted.OnNext(results);

			this.Close();
		}

		private void CancelEdit()
		{
			this.onEditCanceled.OnNext(Unit.Default);

			this.Close();
		}

		private void ShowButtons()
		{
			this.buttonVisibility.Value = ButtonVisibilities.Visible;
		}

		private void HideButtons()
		{
			this.buttonVisibility.Value = ButtonVisibilities.Invisible;
		}

		public override IObservable<Unit> ObserveClosed()
		{
			return this.onClosed;
		}

		public IObservable<ReadOnlyCollection<string>> ObserveEditCompleted()
		{
			return this.onEditCompleted;
		}

		public IObservable<Unit> ObserveEditCanceled()
		{
			return this.onEditCanceled;
		}
	}
}
