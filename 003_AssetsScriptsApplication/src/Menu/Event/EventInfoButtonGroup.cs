using System;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Event.Dialog;
using Assets.Scripts.Application.Menu.EventInfo;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Event
{
	/// <summary>
	/// The event top's buttons to its info pages (rewards, ranking, how to play), and the one that
	/// shows which cards boost the event.
	/// </summary>
	public class EventInfoButtonGroup : MonoBehaviour
	{
		[SerializeField]
		private UIButton rewardButton;

		[SerializeField]
		private UIButton rankingButton;

		[SerializeField]
		private UIButton howToButton;

		[SerializeField]
		private UIButton boostButton;

		[SerializeField]
		private EventBoostDialog boostDialog;

		private IDisposable boostClick;

		/// <summary>
		/// The info page chosen.
		/// </summary>
		public IObservable<MenuType> OnClickButtonAsObservable()
		{
			return Observable.Merge(
				rewardButton.OnClickAsObservable().Select(_ => MenuType.Reward),
				rankingButton.OnClickAsObservable().Select(_ => MenuType.Ranking),
				howToButton.OnClickAsObservable().Select(_ => MenuType.HowTo));
		}

		/// <summary>
		/// The ranking opens once the event has begun; the boost button shows only for an event
		/// with boosts, and opens their dialog with the player's boosting cards.
		/// </summary>
		public void Setup(Quanonia.Feature master, MasterUtil.FeatureTerm term, List<BoostCardInfo> features)
		{
			rankingButton.interactable = MasterUtil.IsFeatureSessionOrResult(term);

			var hasBoost = MasterUtil.GetBoostsByFeatureId(master.id).Count > 0;
			boostButton.gameObject.SetActive(hasBoost);
			if (boostClick != null)
			{
				boostClick.Dispose();
			}
			boostClick = boostButton.OnClickAsObservable()
				.Where(_ => hasBoost)
				.Subscribe(_ => EventDialogManager.Instance.Spawn(boostDialog).Set(master, features))
				.AddTo(this);
		}
	}
}
