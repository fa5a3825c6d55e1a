/*
 * Keeps a Kakera display in step with the user's Kakera through one subscription, made in the
 * constructor and ended by Dispose.
 */
using System;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Keeps the Kakera display on the user's Kakera.
	/// </summary>
	public class KakeraDisplayPresenter : IDisposable
	{
		private readonly IDisposable subscription;

		public KakeraDisplayPresenter([NotNull] IKakeraDisplay display, [NotNull] IShopUser user)
		{
			if (display == null) throw new ArgumentNullException("display");
			if (user == null) throw new ArgumentNullException("user");
			// Passing the display as state means the lambda captures nothing.
			subscription = user.ObserveKakera().SubscribeWithState(display, (x, d) => d.SetValue(x));
		}

		public void Dispose()
		{
			subscription.Dispose();
		}
	}
}
