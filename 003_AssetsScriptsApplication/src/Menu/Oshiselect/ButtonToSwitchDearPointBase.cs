/*
 * Switches a dear-point view between the total value and the current-season value using two
 * buttons, with the concrete display left to subclasses. The only state is a ReactiveProperty that
 * starts at DisplayTotal. Awake connects each button to the opposite state and runs the matching
 * abstract hook on every change. Other code can follow the same state through ObserveDisplayTotal
 * and ObserveDisplayCurrentSeason.
 */
using System;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public abstract class ButtonToSwitchDearPointBase : MonoBehaviour, IDearPointSwitcher
	{
		[SerializeField]
		private UIButton buttonOfTotal;

		[SerializeField]
		private UIButton buttonOfCurrentSeason;

		private enum States
		{
			DisplayTotal,
			DisplayCurrentSeason,
		}

		/// <summary>
		/// A ReactiveProperty pushes its current value to each new subscriber. So the subscription
		/// in Awake calls StartToDisplayTotal once right away, and a new subscriber to
		/// ObserveDisplayTotal gets an immediate signal while the state is total.
		/// </summary>
		private readonly ReactiveProperty<States> state = new ReactiveProperty<States>(States.DisplayTotal);

		protected ButtonToSwitchDearPointBase()
		{
		}

		protected virtual void Awake()
		{
			if (buttonOfTotal != null)
			{
				// The button shown in one state leads to the other: clicking the total button
				// moves to the current season.
				buttonOfTotal
					.OnClickAsObservable()
					.Subscribe(_ => state.Value = States.DisplayCurrentSeason)
					.AddTo(this);
			}

			if (buttonOfCurrentSeason != null)
			{
				buttonOfCurrentSeason
					.OnClickAsObservable()
					.Subscribe(_ => state.Value = States.DisplayTotal)
					.AddTo(this);
			}

			// AddTo disposes the property itself along with the component, so both Observe methods
			// complete when the component is destroyed.
			state
				.AddTo(this)
				.Subscribe(
					x =>
					{
						switch (x)
						{
						case States.DisplayTotal:
							StartToDisplayTotal(buttonOfTotal, buttonOfCurrentSeason);
							break;

						case States.DisplayCurrentSeason:
							StartToDisplayCurrentSeason(buttonOfTotal, buttonOfCurrentSeason);
							break;
						}
					})
				.AddTo(this);
		}

		protected abstract void StartToDisplayTotal(UIButton buttonOfTotal, UIButton buttonOfCurrentSeason);

		protected abstract void StartToDisplayCurrentSeason(UIButton buttonOfTotal, UIButton buttonOfCurrentSeason);

		public IObservable<Unit> ObserveDisplayTotal()
		{
			return state
				.Where(x => x == States.DisplayTotal)
				.AsUnitObservable();
		}

		public IObservable<Unit> ObserveDisplayCurrentSeason()
		{
			return state
				.Where(x => x == States.DisplayCurrentSeason)
				.AsUnitObservable();
		}
	}
}
