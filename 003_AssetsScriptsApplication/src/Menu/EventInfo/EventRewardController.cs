/*
 * Shows an event's rewards in two tabs, one by accumulated ep and one by ranking. Setup routes tab
 * widget changes through a subject whose handler hides one panel and fills the other on demand.
 * Show opens the ep tab. Cleanup tears down every subscription and both lists, so Setup can run
 * again afterwards.
 */
using System;
using System.Linq;
using I2.Loc;
using Assets.Scripts.Application.Bonus;
using Assets.Scripts.Application.Menu.EventInfo.Model;
using Assets.Scripts.Application.Menu.Icon;
using Quanonia;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;
using Proto;

namespace Assets.Scripts.Application.Menu.EventInfo
{
	public class EventRewardController : ControllerBase, IEventInfoController, IDisposable
	{
		[SerializeField]
		private UITab tab;

		[SerializeField]
		private RawImage banner;

		[SerializeField]
		private ScrollListController epRewardScrollListController;

		[SerializeField]
		private EventRankingRewardController rankingRewardController;

		/// <summary>
		/// Holds Setup's subscriptions and the list teardown action. Clear disposes them and can be
		/// reused, while Dispose ends it for good.
		/// </summary>
		private CompositeDisposable compositeDisposable = new CompositeDisposable();

		private Subject<Tab> changeTabSubject = new Subject<Tab>();

		private void Awake()
		{
			RewardIconController.InitializeOnAwake(this);
		}

		protected override void OnInitailize()
		{
			base.OnInitailize();

			this.gameObject.SetActive(false);
			this.epRewardScrollListController.gameObject.SetActive(false);
			this.rankingRewardController.gameObject.SetActive(false);
		}

		public void SetBanner(Texture2D tex)
		{
			this.banner.texture = tex;
		}

		public void Active(bool active)
		{
			this.gameObject.SetActive(active);
		}

		public void Setup(FeatureTop feature)
		{
			tab.ChangeAt(0);

			// The handler is built once per Setup, so both reward lists are read from master data
			// here and reused on every tab switch.
			changeTabSubject.Subscribe(ChangeTabCallback(feature)).AddTo(compositeDisposable);
			tab.OnTabChangedObservable.Subscribe(i =>
			{
				// Index 0 maps to Ep and 1 to Ranking; any other index matches no case in the
				// handler and changes nothing.
				changeTabSubject.OnNext((Tab) i);
			})
				.AddTo(compositeDisposable);

			compositeDisposable.Add(
				Disposable.Create(() =>
				{
					this.epRewardScrollListController.ResetContentList();
					this.epRewardScrollListController.GetNodeList<EventEpRewardListNode>().ForEach(node => { node.Dispose(); });
					this.epRewardScrollListController.Terminate();
					this.rankingRewardController.Terminate();
				}));
		}

		public bool IsShowReturnButton()
		{
			return true;
		}

		public void Show()
		{
			// Feeds the handler directly rather than going through the tab widget.
			changeTabSubject.OnNext(Tab.Ep);
		}

		public void Cleanup()
		{
			this.compositeDisposable.Clear();
		}

		public void Dispose()
		{
			this.compositeDisposable.Dispose();
		}

		private Action<Tab> ChangeTabCallback(FeatureTop feature)
		{
			var updateEpRewardCallback = UpdateEpRewardListCallback(feature);
			var updateRankingRewardCallback = UpdateRankingRewardListCallback(feature);

			return tab =>
			{
				switch (tab)
				{
					case Tab.Ep:
						this.rankingRewardController.gameObject.SetActive(false);
						this.rankingRewardController.Cleanup();
						updateEpRewardCallback();
						break;
					case Tab.Ranking:
						this.epRewardScrollListController.gameObject.SetActive(false);
						this.epRewardScrollListController.ResetContentList();
						updateRankingRewardCallback();
						break;
				}
			};
		}

		private Action UpdateEpRewardListCallback(FeatureTop feature)
		{
			// feature.ep is captured now; later changes to it are not seen until Setup runs again.
			var epRewards = MasterUtil.GetFeatureEpRewards(feature.feature_id)
				.Select(m => new EventEpReward(m, feature.ep)).ToList();
			var isInit = false;

			return () =>
			{
				this.epRewardScrollListController.gameObject.SetActive(true);
				// The first switch to this tab builds the nodes and later switches only reset
				// them. The flag lives in this closure, so each new Setup starts uninitialized
				// again.
				if (!isInit)
				{
					this.epRewardScrollListController.Initialize(epRewards);
					isInit = true;
				}
				else
				{
					this.epRewardScrollListController.Reset();
				}
			};
		}

		private Action UpdateRankingRewardListCallback(FeatureTop feature)
		{
			var rankingRewards = MasterUtil.GetFeatureRankingRewards(feature.feature_id)
				.Select(m => new EventRankingReward(m)).ToList();
			var isInit = false;

			return () =>
			{
				this.rankingRewardController.gameObject.SetActive(true);
				if (!isInit)
				{
					this.rankingRewardController.Initialize(rankingRewards);
					isInit = true;
				}
				else
				{
					this.rankingRewardController.ResetScroll();
				}
			};
		}

		public enum Tab
		{
			Ep = 0,
			Ranking = 1,
		}
	}
}
