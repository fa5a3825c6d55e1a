/*
 * Opens the singleton SkillBonusDetailsManager for one card, and only when no instance already
 * exists. While it is open, the back key closes the manager. Dispose closes it, destroys the
 * singleton if it is still this one, and removes the back-key listener. Repeated Dispose calls do
 * nothing.
 */
using System;
using UniRx;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class BonusEffectDetailsWindow : IDisposable
	{
		private readonly SkillBonusDetailsManager controller;
		private bool disposed;

		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		private BonusEffectDetailsWindow(MasterCard card)
		{
			if (SkillBonusDetailsManager.Instance != null) {
				throw new InvalidOperationException();
			}

			SkillBonusDetailsManager.Create();

			this.controller = SkillBonusDetailsManager.Instance;
			if (this.controller == null) { throw new InvalidOperationException(); }

			this.controller.Open(new Dorvatro.Card{
				card_id = card.CardId.Value,
				card_property_id = card.PropertyId,
				level = 0,
			});

			// The listener is bound both to the controller's lifetime and to compositeDisposable,
			// so it goes away when the controller is destroyed or this object is disposed.
			var disposable1 = BackKeyEvent.AsInterface()
				.PushEventListenerOnBackKeyClicked(() =>
				{
					if (this.controller != null)
					{
						this.controller.Close();
					}
				})
				.AddTo(this.controller);

			disposable1.AddTo(this.compositeDisposable);
		}

		public static BonusEffectDetailsWindow CreateFrom(MasterCard card)
		{
			return new BonusEffectDetailsWindow(card);
		}

		public void Dispose()
		{
			if (this.disposed) { return; }

			if (this.controller != null)
			{
				this.controller.Close();
			}

			// The singleton is destroyed only while it is still the manager this window created.
			if (object.ReferenceEquals(this.controller, SkillBonusDetailsManager.Instance))
			{
				SkillBonusDetailsManager.Destroy();
			}

			this.compositeDisposable.Dispose();

			this.disposed = true;
		}
	}
}
