using System;
using UniRx;
using Assets.Scripts.Application.Menu.Common;

namespace Assets.Scripts.Application.Menu.Shop
{
	public static class AsyncOperationEffects
	{
		/// <summary>
		/// Blocks the UI on each subscription, and the minimum time also runs from there. The UI is
		/// restored when the combined sequence ends, by completion, error or disposal.
		/// </summary>
		public static IObservable<T> BlockUIInProgress<T>(
			this IObservable<T> observable,
			TimeSpan minimumBlockingTime)
		{
			if (observable == null) { throw new ArgumentNullException("observable"); }

			// Deferring makes blocking happen at subscription, not when the chain is built.
			return observable.DeferWithState2(
				minimumBlockingTime,
				(o, t) =>
				{
					BlockUI();

					return Observable.Mix(o, Observable.Timer(t), default(T), 0L, true);
				})
				.Finally(RestoreUI)
				.Select(x => x.Item1);
		}

		static void BlockUI()
		{
			MenuResourceManager.SetActiveBlindScreen(true);
			ObjectScreenMask.LoadingObjectOn(ScreenMask.ApperConnect);
		}

		static void RestoreUI()
		{
			MenuResourceManager.SetActiveBlindScreen(false);
			ObjectScreenMask.LoadingObjectOff(ScreenMask.ApperConnect);
		}
	}
}
