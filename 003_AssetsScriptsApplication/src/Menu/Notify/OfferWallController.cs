/*
 * Shows the offer walls that are due, one at a time, in a banner carousel inside the notify
 * sequence. OnInitailize picks the due walls from the master list using saved next-show times.
 * StartNotification then runs StartRoutine, which fades each wall in and waits for "Yes" or
 * "Close". After each answer it saves that wall's next-show time. A "Yes" jumps to the wall's link
 * and stops the loop, and the global next-show time advances only when every wall was shown. The
 * carousel callbacks load banners by index from the file list built in ShowWall.
 */
using System;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Notify.DB;

namespace Assets.Scripts.Application.Menu.Notify
{
	/// <summary>
	/// オファーウォールコントローラー。
	/// </summary>
	public class OfferWallController : ControllerBase, INotifyController, ICarouselController, System.IDisposable
	{
		/// <summary>
		/// フェード用
		/// </summary>
		[SerializeField]
		private CanvasGroup fade = null;

		/// <summary>
		/// カルーセル.
		/// </summary>
		[SerializeField]
		private Carousel carousel = null;

		/// <summary>
		/// カルーセルバナー.
		/// </summary>
		[SerializeField]
		private NotifyCarouselBanner carouselBanner = null;

		/// <summary>
		/// チェックボタン
		/// </summary>
		[SerializeField]
		private Toggle checkbox = null;

		/// <summary>
		/// 日付テキスト
		/// </summary>
		[SerializeField]
		private Text dateText = null;

		/// <summary>
		/// 「はい」ボタン
		/// </summary>
		[SerializeField]
		private UIButton buttonYes = null;

		/// <summary>
		/// 「閉じる」ボタン.
		/// </summary>
		[SerializeField]
		private UIButton buttonClose = null;

		/// <summary>
		/// シーンマネージャー
		/// </summary>
		private ManagerBase sceneManager = null;

		/// <summary>
		/// オファーウォールリスト
		/// </summary>
		private List<Quanonia.OfferWall> walls = null;

		/// <summary>
		/// グローバルのインターバル（分）
		/// </summary>
		private int globalInterval = 0;

		/// <summary>
		/// リソースファイル名リスト.
		/// </summary>
		private List<string> resourceFiels = new List<string>();

		/// <summary>
		/// OnInitailize
		/// </summary>
		protected override void OnInitailize()
		{
			base.OnInitailize();

			// This parent manager receives the scene jump and IsDone result when "Yes" is pressed.
			sceneManager = GetComponentInParent<ManagerBase>();

			fade.alpha = 1f;
			// Input is blocked until a wall is actually waiting for an answer.
			fade.blocksRaycasts = false;

			checkbox.onValueChanged.AddListener((b) => Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0), false));

			// グローバルのインターバルを取得しておく.
			if (!int.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.offerWallGlobalInterval), out globalInterval))
			{
				// On failure TryParse leaves globalInterval at 0, so the global next-show time is
				// never advanced.
				Debug.LogErrorFormat("offer wall global interval does not exist");
			}

			// インターバルから潰す
			var now = AppTimeUtil.Now;
			// If the global time has not been reached, walls stays null and HasNotification
			// returns false. Take caps the count at the carousel's indicator count; for example, 5
			// due walls with 3 indicators shows 3.
			if (OfferWall.GetDateTime("Global") <= now)
			{
				walls = MasterUtil.GetOfferWallList()
					.Where(m => OfferWall.GetDateTime(m.id.ToString()) <= now)
					.Take(carousel.IndicatorCount)
					.ToList();
			}
		}

		/// <summary>
		/// HasNotification
		/// </summary>
		public bool HasNotification()
		{
			return walls != null && walls.Count > 0;
		}

		/// <summary>
		/// StartNotification
		/// </summary>
		public void StartNotification(System.Action onComplete, bool isInterrupt)
		{
			if (HasNotification())
			{
				int count = 0;
				// count rises once per answered wall. If "Yes" is pressed on the second of three
				// walls, count ends at 2, not 3, so the global time is left unchanged.
				Observable.FromCoroutine<Unit>(observer => StartRoutine(observer, walls))
					.Subscribe(x => count++, () =>
					{
						if (count == walls.Count && globalInterval > 0)
						{
							// 全表示し終わったらの場合にグローバルを更新.
							OfferWall.SetDateTime("Global", AppTimeUtil.Now.AddMinutes(globalInterval));
						}

						// The callback releases the wait loop in NotifySceneManager.StartSequence.
						onComplete();
					}).AddTo(this);
			}
			else
			{
				onComplete();
			}
		}

		public void Dispose()
		{
			// Called by the manager after its fade-out and from EndScene to clear the banner
			// nodes.
			carouselBanner.ResetNode();
		}

		/// <summary>
		/// ルーチン
		/// </summary>
		private IEnumerator StartRoutine(IObserver<Unit> observer, List<Quanonia.OfferWall> walls)
		{
			var mng = NotifySceneManager.Instance;
			for (int i = 0; i < walls.Count; i++)
			{
				var wall = walls[i];
				ShowWall(wall);

				// The first wall is revealed by fading the manager's opaque mask away. Later walls
				// fade this controller's own group back in, since it was faded out after the
				// previous wall.
				if (i == 0)
				{
					yield return mng.StartFade(0, mng.FadeInDuration);
				}
				else
				{
					yield return mng.FadeWait(fade.DOFade(1f, mng.FadeInDuration));
				}
				fade.blocksRaycasts = true;
				bool block = true;
				bool complete = false;
				CompositeDisposable disposable = new CompositeDisposable();
				WallObservable(wall, disposable)
					.Subscribe(w =>
					{
						// The next-show time is now plus the wall's interval in hours. When the
						// checkbox is on, the later of that and the Appdate result is used.
						var date = AppTimeUtil.Now.AddHours(w.interval);
						if (checkbox.isOn)
						{
							// グローバルインターバルより大きい方を使用する
							var globalDate = AppTimeUtil.Appdate(AppTimeUtil.Now.AddDays(1), 4);
							if (globalDate > date)
							{
								date = globalDate;
							}
						}
						OfferWall.SetDateTime(w.id.ToString(), date);
						// Both buttons end the wait, because "Close" also emits the wall.
						block = false;
					}, () =>
					{
						// Only "Yes" completes the subject, so complete marks a "Yes" answer.
						complete = true;
					}).AddTo(disposable);

				// 戻るボタンで「閉じる」ボタンを押せるようにしておく.
				System.IDisposable backkey = BackKeyEvent.AsInterface().RedirectTo(buttonClose);
				while (block)
				{
					yield return YieldCache.WaitForEndOfFrame;
				}
				// The back-key redirect and both button subscriptions are released before the next
				// wall, so clicks on an old wall are no longer heard.
				backkey.Dispose();

				disposable.Dispose();

				observer.OnNext(Unit.Default);

				fade.blocksRaycasts = false;
				// The last wall is not faded here; the manager's fade to an opaque mask covers it
				// instead.
				if (i < walls.Count - 1)
				{
					yield return mng.FadeWait(fade.DOFade(0, mng.FadeOutDuration));
				}

				// After a "Yes" the remaining walls are skipped, but OnCompleted below still runs
				// so onComplete fires.
				if (complete)
				{
					// 「はい」を押して遷移が行われたのなら終了.
					sceneManager.IsDone = ManagerAction.JumpTo(sceneManager, wall.link);
					break;
				}
			}

			observer.OnCompleted();
		}

		/// <summary>
		/// ShowWall
		/// </summary>
		private void ShowWall(Quanonia.OfferWall wall)
		{
			// The list is rebuilt for each wall, and zero ids are skipped, so the carousel gets 0
			// to 3 pages. The carousel callbacks index into this list.
			resourceFiels.Clear();
			foreach (var id in new long[] { wall.resource_id_1, wall.resource_id_2, wall.resource_id_3 })
			{
				if (id != 0)
				{
					resourceFiels.Add(ResourceBanner.FileName(ResourceBanner.Prefix.Banner48_600x740, (ResourceBanner.Type)wall.resource_type, id));
				}
			}

			checkbox.isOn = false;
			// close_date is parsed with the current culture and shown as month/day hour:minute.
			dateText.text = System.DateTime.Parse(wall.close_date).ToString("MM/dd HH:mm");
			carousel.Setup(resourceFiels.Count);
		}

		/// <summary>
		/// WallObservable
		/// </summary>
		private IObservable<Quanonia.OfferWall> WallObservable(Quanonia.OfferWall wall, CompositeDisposable disposable)
		{
			Subject<Quanonia.OfferWall> subject = new Subject<Quanonia.OfferWall>();
			// "Yes" clicks outside the wall's open/close range are ignored. First takes only the
			// first click inside the range.
			buttonYes.OnClickAsObservable().First(_ => AppTimeUtil.IsInDateRange(AppTimeUtil.Now, wall.open_date, wall.close_date))
				.Subscribe(_ =>
				{
					Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(1), false);
					subject.OnNext(wall);
					subject.OnCompleted();
				}).AddTo(disposable);

			buttonClose.OnClickAsObservable().First()
				.Subscribe(_ =>
				{
					Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(4), false);
					subject.OnNext(wall);
				}).AddTo(disposable);

			// The button subscriptions are owned by the caller's disposable, not by the subject.
			return subject;
		}

		/// <summary>
		/// SetupCarouselNode
		/// </summary>
		public void OnSetupCarouselNode(int index, List<GameObject> objs)
		{
			// With no node there is nothing to fill, so the banner is left unchanged.
			if (objs.Count == 0)
			{
				Debug.LogError("obj count is zero");
				return;
			}

			carouselBanner.ResetNode();
			// The first node is filled with the banner at the given index.
			OnUpdateCarouselNode(index, objs[0], Carousel.Direction.Forward);
		}

		/// <summary>
		/// UpdateCarouselNode
		/// </summary>
		public void OnUpdateCarouselNode(int index, GameObject obj, Carousel.Direction d)
		{
			NotifyBannerNode node = obj.GetComponent<NotifyBannerNode>();
			if (node != null)
			{
				carouselBanner.UpdateNode(node, ResourceBanner.Prefix.Banner48_600x740, resourceFiels[index]);
			}
		}

		/// <summary>
		/// MovedCarouselNode
		/// </summary>
		public void OnMovedCarouselNode(int beforeIndex, int afterIndex, GameObject obj, Carousel.Direction d)
		{
			NotifyBannerNode node = obj.GetComponent<NotifyBannerNode>();
			if (node != null)
			{
				// The banner is told the previous and new file names, so it can unload the
				// resource no longer shown.
				carouselBanner.UnloadOldResource(resourceFiels[beforeIndex], resourceFiels[afterIndex]);
			}
		}

		/// <summary>
		/// OnMoveCarousel
		/// </summary>
		public void OnMoveCarousel(bool end)
		{
			// なし
		}
	}
}
