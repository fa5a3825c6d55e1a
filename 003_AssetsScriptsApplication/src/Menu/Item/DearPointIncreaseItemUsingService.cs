/*
 * Fits the generic item-using flow to items that raise the oshimen's dear points. It reads the
 * oshimen from the user, fills the using window with the current points, and fills the completion
 * dialog with the points before and after the use. The base class also gets factories for inert
 * fallback window and dialog objects, alongside the two prefabs.
 */
using System;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// Using items that raise the oshimen's dear points. Without an oshimen there is no one to give
	/// them to, and the window does not open.
	/// </summary>
	public class DearPointIncreaseItemUsingService :
		ItemUsingService<DearPoint, IDearPointIncreaseItemUsingWindow, IItemUsingCompletionDialog<DearPoint>>
	{
		[NotNull]
		private readonly IUser user;

		public DearPointIncreaseItemUsingService(
			[NotNull] IUser user,
			[NotNull] GameObject prefabOfWindow,
			[NotNull] GameObject prefabOfCompletionDialog)
			: base(
				user,
				prefabOfWindow,
				() => new FakeWindow(),
				prefabOfCompletionDialog,
				() => new FakeCompletionDialog())
		{
			// The base class also receives the user, but this class keeps its own reference for
			// the two setup methods.
			if (user == null) throw new ArgumentNullException("user");
			this.user = user;
		}

		protected override IDisposable SetupWindow(MasterItem item, [NotNull] IDearPointIncreaseItemUsingWindow window)
		{
			if (window == null) throw new ArgumentNullException("window");
			var oshimenId = user.GetOshimenId();
			// default(MemberId) means the user has no oshimen. The setup error carries the title
			// and body keys of the message shown in place of the window.
			if (oshimenId == default(MemberId))
			{
				throw new WindowSetupError("ItemList/LabelNoOshimenTitle", "ItemList/LabelNoOshimenMessageBody");
			}
			window.SetCurrentDearPoint(user.GetDearPointByMemberId(oshimenId));
			return Disposable.Empty;
		}

		/// <summary>
		/// Runs after the use has been posted, so the user's dear points are the ones after it.
		/// </summary>
		protected override IDisposable SetupCompletionDialog([NotNull] IItemUsingCompletionDialog<DearPoint> dialog, MasterItem item, int targetCount)
		{
			if (dialog == null) throw new ArgumentNullException("dialog");
			var after = user.GetDearPointByMemberId(user.GetOshimenId());
			// The before value is worked back from the after value. With 500 points after and 3
			// items of effect 50, before is 500 - 150 = 350. Max stops the result going below 0 if
			// the points after are fewer than the amount added.
			dialog.SetBeforeStatus(new DearPoint(Math.Max(0L, after.Value - item.EffectValue * targetCount)));
			dialog.SetAfterStatus(after);
			return Disposable.Empty;
		}

		/// <summary>
		/// Fallback window: never decides, so nothing is used through it.
		/// </summary>
		private class FakeWindow : IDearPointIncreaseItemUsingWindow
		{
			public void SetTitle(string value) { }
			public void SetMessageBody(string value) { }
			public void SetNumberOfItems(long value) { }
			public void SetItem(MasterItem value) { }
			public void SetCurrentDearPoint(DearPoint value) { }
			public IObservable<Unit> EnterAsync() { return Observable.ReturnUnit(); }
			public IObservable<Unit> ExitAsync() { return Observable.ReturnUnit(); }
			public IObservable<Unit> CloseAsync() { return Observable.ReturnUnit(); }
			/// <summary>
			/// The window never emits a decision or a cancel, so it never starts a use. Enter,
			/// Exit, Close and Closed complete at once, so a flow waiting on them does not hang.
			/// </summary>
			public IObservable<ItemOperationDecisionEvent> ObserveDecide() { return Observable.Never<ItemOperationDecisionEvent>(); }
			public IObservable<Unit> ObserveCancel() { return Observable.Never<Unit>(); }
			public IObservable<Unit> ObserveClosed() { return Observable.ReturnUnit(); }
		}

		private class FakeCompletionDialog : IItemUsingCompletionDialog<DearPoint>
		{
			public void SetTargetCount(int value) { }
			public void SetBeforeStatus(DearPoint value) { }
			public void SetAfterStatus(DearPoint value) { }
			/// <summary>
			/// As in the fallback window, each async step completes at once and the setters drop
			/// their values.
			/// </summary>
			public IObservable<Unit> EnterAsync() { return Observable.ReturnUnit(); }
			public IObservable<Unit> ExitAsync() { return Observable.ReturnUnit(); }
			public IObservable<Unit> CloseAsync() { return Observable.ReturnUnit(); }
			public IObservable<Unit> ObserveClosed() { return Observable.ReturnUnit(); }
		}
	}
}
