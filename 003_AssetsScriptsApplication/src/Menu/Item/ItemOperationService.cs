/*
 * Drives one item operation from start to end. It opens a window for the item, waits for the user
 * to cancel or pick a count, and runs the subclass's DoAsyncCore while the window exits. It then
 * opens a completion dialog and waits until that dialog closes. Subclasses supply the window
 * setup, the dialog setup and the operation itself. The private creators instantiate prefabs and
 * fall back to the supplied fake components when a prefab has been destroyed or lacks the
 * component. Cancelling in the window, or a WindowSetupError, ends DoAsync with
 * OperationCancelError. Only a run that completes normally publishes the item through
 * ObserveOperationCompleted.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Item
{
	public abstract class ItemOperationService<TWindowComponent, TCompletioDialogComponent> : IItemOperationService
		where TWindowComponent : class, IItemOperationWindow
		where TCompletioDialogComponent : class, IItemOperationCompletionDialog
	{
		private readonly IUser user;
		private readonly IWindowCreator windowCreator;
		private readonly ICompletionDialogCreator completionDialogCreator;
		/// <summary>
		/// Emits the item after each normally completed DoAsync. Errors and cancellations emit
		/// nothing, and the subject is never completed.
		/// </summary>
		private readonly Subject<MasterItem> onOperationCompleted = new Subject<MasterItem>();

		protected ItemOperationService([NotNull] IUser user, [NotNull] GameObject prefabOfWindow, [NotNull] Func<TWindowComponent> fakeWindowSupplier, [NotNull] GameObject prefabOfCompletionDialog, [NotNull] Func<TCompletioDialogComponent> fakeCompletionDialogSupplier)
		{
			if (user == null) { throw new ArgumentNullException("user"); }
			if (prefabOfWindow == null) { throw new ArgumentNullException("prefabOfWindow"); }
			if (fakeWindowSupplier == null) { throw new ArgumentNullException("fakeWindowSupplier"); }
			if (prefabOfCompletionDialog == null) { throw new ArgumentNullException("prefabOfCompletionDialog"); }
			if (fakeCompletionDialogSupplier == null) { throw new ArgumentNullException("fakeCompletionDialogSupplier"); }

			this.user = user;
			windowCreator = new WindowCreator(prefabOfWindow, fakeWindowSupplier);
			completionDialogCreator = new CompletionDialogCreator(prefabOfCompletionDialog, fakeCompletionDialogSupplier);
		}

		public IObservable<Unit> DoAsync(MasterItem item)
		{
			// FromCoroutine is cold: the whole flow starts only on subscription and runs again for
			// each subscriber.
			return Observable.FromCoroutine(() => DoAsyncCoroutine(item)).ObserveOnMainThread().DoOnCompleted(() => onOperationCompleted.OnNext(item));
		}
		public IObservable<MasterItem> ObserveOperationCompleted()
		{
			return onOperationCompleted;
		}

		/// <summary>
		/// The returned disposable lives until the user decides or cancels. Throwing
		/// WindowSetupError makes the flow show an error dialog and cancel.
		/// </summary>
		[NotNull]
		protected abstract IDisposable SetupWindow(MasterItem item, [NotNull] TWindowComponent window);
		/// <summary>
		/// The returned disposable is disposed only after the dialog reports closed.
		/// </summary>
		[NotNull]
		protected abstract IDisposable SetupCompletionDialog([NotNull] TCompletioDialogComponent dialog, MasterItem item, int targetCount);
		/// <summary>
		/// Runs at the same time as the window's exit animation. Its error is rethrown from DoAsync
		/// after the blind screen and loading mask are removed.
		/// </summary>
		[NotNull]
		protected abstract IObservable<Unit> DoAsyncCore(MasterItem item, int targetCount);

		private IEnumerator DoAsyncCoroutine(MasterItem item)
		{
			var window = windowCreator.Create();
			window.SetItem(item);
			// tasks collects subscriptions tied to the window, such as this live item count shown
			// in it. Clear below ends them once a decision is made.
			var tasks = new CompositeDisposable();
			user.ObserveItemCount(item.ItemId).SubscribeWithState(window, (x, w) =>
			{
				w.SetNumberOfItems(x);
			}).AddTo(tasks);

			{
				IDisposable task = null;
				WindowSetupError error = null;
				// Only WindowSetupError is caught. The window is closed, an OK dialog shows the
				// error's labels, and the flow waits until the dialog reference compares equal to
				// null before cancelling. Other exceptions propagate out of the coroutine.
				try
				{
					task = SetupWindow(item, window);
				}
				catch (WindowSetupError ex)
				{
					if (task != null)
					{
						task.Dispose();
						task = null;
					}
					error = ex;
				}
				if (task != null) { task.AddTo(tasks); }
				if (error != null)
				{
					yield return window.CloseAsync().ToYieldInstruction();
					var errorDialog = DialogManager.CreateOkDialog(error.LabelOfErrorMessageTitle, error.LabelOfErrorMessageBody, "Dialog/LabelOkButton", null, true, InteractableMask.Default);
					yield return new WaitWhile(() => errorDialog != null);
					tasks.Dispose();
					throw new OperationCancelError();
				}
			}

			yield return window.EnterAsync().ToYieldInstruction();

			var cancel = false;
			var targetCount = 0;
			// Whichever of cancel or decide fires first ends the wait, and the outer Take(1) drops
			// the other. targetCount comes from decide's Count and stays 0 on cancel.
			yield return Observable.Merge(
				window.ObserveCancel().Take(1).Do(_ => cancel = true),
				window.ObserveDecide().Take(1).Do(x => targetCount = x.Count).AsUnitObservable()
			).Take(1).ToYieldInstruction();

			if (cancel)
			{
				yield return window.ExitAsync().ToYieldInstruction();
				yield return window.CloseAsync().ToYieldInstruction();
				tasks.Dispose();
				throw new OperationCancelError();
			}

			// Clear disposes the window-side subscriptions but keeps tasks usable for the
			// completion dialog's setup.
			tasks.Clear();

			// The blind screen and loading mask cover the operation. They are removed on error, or
			// after the completion dialog has been created.
			MenuResourceManager.SetActiveBlindScreen(true);
			ObjectScreenMask.LoadingObjectOn(ScreenMask.ApperConnect);
			// ToYieldInstruction(false) records an error in HasError instead of throwing inside
			// the coroutine, so the masks can be removed before rethrowing.
			var coreInstruction = Observable.WhenAll(
				DoAsyncCore(item, targetCount),
				window.ExitAsync()
			).ToYieldInstruction(false);
			yield return coreInstruction;
			if (coreInstruction.HasError)
			{
				MenuResourceManager.SetActiveBlindScreen(false);
				ObjectScreenMask.LoadingObjectOff(ScreenMask.ApperConnect);
				throw coreInstruction.Error;
			}

			yield return window.CloseAsync().ToYieldInstruction();

			var dialog = completionDialogCreator.Create();
			// The count is set before the subclass setup runs, so the setup sees the dialog
			// already holding it.
			dialog.SetTargetCount(targetCount);
			SetupCompletionDialog(dialog, item, targetCount).AddTo(tasks);

			MenuResourceManager.SetActiveBlindScreen(false);
			ObjectScreenMask.LoadingObjectOff(ScreenMask.ApperConnect);
			// Waits for the dialog to close or be destroyed before disposing its setup
			// subscriptions.
			yield return dialog.ObserveClosed().ToYieldInstruction();

			tasks.Dispose();
		}

		private class WindowCreator : IWindowCreator
		{
			private readonly GameObject prefab;
			private readonly IWindowCreator fakeCreator;

			public WindowCreator([NotNull] GameObject prefab, [NotNull] Func<TWindowComponent> fakeSupplier)
			{
				if (prefab == null) { throw new ArgumentNullException("prefab"); }
				if (fakeSupplier == null) { throw new ArgumentNullException("fakeSupplier"); }

				this.prefab = prefab; fakeCreator = new FakeWindowCreator(fakeSupplier);
			}

			/// <summary>
			/// prefab == null uses Unity's destroyed-object comparison. The constructor already
			/// rejects null, so this branch covers a prefab destroyed later. When the component is
			/// missing, the instance is destroyed and a fake is returned. A real instance is
			/// activated before it is returned.
			/// </summary>
			public TWindowComponent Create()
			{
				if (prefab == null)
				{
					Debug.LogError("Prefab has been destroyed.");
					return fakeCreator.Create();
				}
				else
				{
					var go = UnityEngine.Object.Instantiate(prefab);
					var comp = go.GetComponent<TWindowComponent>();
					if (comp == null)
					{
						Debug.LogError("Component <" + typeof(TWindowComponent).Name + "> is not found.");
						UnityEngine.Object.Destroy(go);
						return fakeCreator.Create();
					}
					else
					{
						go.SetActive(true);
						return comp;
					}
				}
			}
		}

		/// <summary>
		/// Returns whatever the supplier gives, without checking it.
		/// </summary>
		private class FakeWindowCreator : IWindowCreator
		{
			private readonly Func<TWindowComponent> fakeSupplier;

			public FakeWindowCreator([NotNull] Func<TWindowComponent> fakeSupplier)
			{
				if (fakeSupplier == null) { throw new ArgumentNullException("fakeSupplier"); }

				this.fakeSupplier = fakeSupplier;
			}

			public TWindowComponent Create()
			{
				var comp = fakeSupplier();
				return comp;
			}
		}

		/// <summary>
		/// Works the same way as WindowCreator, but for the completion dialog component.
		/// </summary>
		private class CompletionDialogCreator : ICompletionDialogCreator
		{
			private readonly GameObject prefab;
			private readonly ICompletionDialogCreator fakeCreator;

			public CompletionDialogCreator(GameObject prefab, Func<TCompletioDialogComponent> fakeSupplier)
			{
				if (prefab == null) { throw new ArgumentNullException("prefab"); }
				if (fakeSupplier == null) { throw new ArgumentNullException("fakeSupplier"); }

				this.prefab = prefab; fakeCreator = new FakeCompletionDialogCreator(fakeSupplier);
			}

			public TCompletioDialogComponent Create()
			{
				if (prefab == null)
				{
					Debug.LogError("Prefab has been destroyed.");
					return fakeCreator.Create();
				}
				else
				{
					var go = UnityEngine.Object.Instantiate(prefab);
					var comp = go.GetComponent<TCompletioDialogComponent>();
					if (comp == null)
					{
						Debug.LogError("Component <" + typeof(TCompletioDialogComponent).Name + "> is not found.");
						UnityEngine.Object.Destroy(go);
						return fakeCreator.Create();
					}
					else
					{
						go.SetActive(true);
						return comp;
					}
				}
			}
		}

		private class FakeCompletionDialogCreator : ICompletionDialogCreator
		{
			private readonly Func<TCompletioDialogComponent> fakeSupplier;

			public FakeCompletionDialogCreator(Func<TCompletioDialogComponent> fakeSupplier)
			{
				if (fakeSupplier == null) { throw new ArgumentNullException("fakeSupplier"); }

				this.fakeSupplier = fakeSupplier;
			}

			public TCompletioDialogComponent Create()
			{
				var comp = fakeSupplier();
				return comp;
			}
		}

		/// <summary>
		/// Lets the real and fake creators share Create, so a fallback is just another creator.
		/// </summary>
		private interface IWindowCreator { [NotNull] TWindowComponent Create(); }
		private interface ICompletionDialogCreator { TCompletioDialogComponent Create(); }
	}
}
