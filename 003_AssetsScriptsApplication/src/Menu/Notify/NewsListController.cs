/*
 * Shows the news list: a banner carousel over a two-tab scroll list. Banners are chosen once at
 * initialization from the parent's NewsList. Show preloads the current banner when its bundle is
 * downloaded, sets up the carousel on the first show and resumes it later, and then fills the list
 * for the current tab. Carousel callbacks keep bannerIndex current and swap banner resources.
 * Banner and row clicks both emit on showDetailSubject, which NewsController consumes.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using NewsService = Assets.Scripts.Application.Service.NewsService;

#endregion

namespace Assets.Scripts.Application.Menu.Notify
{
	public class NewsListController : ControllerBase, ICarouselController
	{
		[SerializeField] private NewsController parent;
		[SerializeField] private Carousel carousel;
		[SerializeField] private NotifyCarouselBanner carouselBanner;
		[SerializeField] private UITab tab;
		[SerializeField] private Image tabNormalNew;
		[SerializeField] private Image tabImportantNew;
		[SerializeField] private ScrollListController scrollListController;
		[SerializeField] private GameObject importantNewsNone;

		/// <summary>
		/// Filled in OnInitailize from parent.NewsList, so the parent must set NewsList before
		/// initializing this view.
		/// </summary>
		private List<Proto.NoticeNews> banners;
		private Subject<Proto.NoticeNews> showDetailSubject = new Subject<Proto.NoticeNews>();

		/// <summary>
		/// Index of the banner last updated or moved to by the carousel. Show uses it to decide
		/// what to preload.
		/// </summary>
		private int bannerIndex;
		/// <summary>
		/// After the first show the carousel is resumed rather than set up again, so its position
		/// is kept between visits.
		/// </summary>
		private bool shownOnce;

		public IObservable<Proto.NoticeNews> OnShowDetailObservable
		{
			get { return showDetailSubject; }
		}

		private static NewsService.Category IdxToCategory(int index)
		{
			// Tab 0 maps to Normal; any other index maps to Important.
			return index == 0 ? NewsService.Category.Normal : NewsService.Category.Important;
		}

		private static string BannerFileName(Proto.NoticeNews banner)
		{
			return ResourceBanner.FileName(ResourceBanner.Prefix.Banner44_600x240,
				(ResourceBanner.Type) banner.banner_type, banner.banner_id, 0);
		}

		protected override void OnInitailize()
		{
			base.OnInitailize();

			// Banners are news items whose banner_type is not 10 and that are currently open,
			// newest first, capped at the carousel's indicator count. For example, 8 matches and 5
			// indicators keep the newest 5.
			banners = parent.NewsList
				.Where(m => m.banner_type != 10 && AppTimeUtil.IsInDateRange(AppTimeUtil.Now, m.open_date, m.close_date))
				.OrderByDescending(m => m.open_date)
				.Take(carousel.IndicatorCount)
				.ToList();
		}

        private void Awake()
        {
            carousel.OnClickNodeObservable().Subscribe(OnBannerClick);
			tab.OnTabChangedObservable.Subscribe(i =>
			{
				Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0));
                UpdateList(IdxToCategory(i));
            });

            scrollListController.onSelectNode = OnSelectNode;
            scrollListController.Initialize(null);

            if (importantNewsNone != null)
            {
                importantNewsNone.SetActive(false);
            }
        }

        public void Show()
		{
			// When the current banner's bundle is downloaded, input is masked until LoadPrepare's
			// first result arrives; otherwise the list is shown at once.
			if (IsBannerDownloadedAt(bannerIndex))
			{
				SharedInteractableMask.MaskOn(InteractableMask.Default);
				carouselBanner.LoadPrepare(ResourceBanner.Prefix.Banner44_600x240,
					BannerFileName(banners[bannerIndex])).ToObservable().First().Subscribe(_ =>
					{
						SharedInteractableMask.MaskOff(InteractableMask.Default);
						ShowInner();
					});
			}
			else
			{
				ShowInner();
			}
		}

		private void ShowInner()
		{
			if (shownOnce)
			{
				carousel.Resume();
			}
			else
			{
				carousel.Setup(banners.Count, 0);
			    shownOnce = true;
			}

			UpdateList(IdxToCategory(tab.TabIndex));
		}

		public void Cleanup()
		{
			carouselBanner.ResetNode();
			scrollListController.RemoveAll();
		}

		private bool IsBannerDownloadedAt(int index)
		{
			if (banners.Count == 0)
			{
				Debug.LogWarning("banner does not exist");
				return false;
			}

			// Guards against a stale bannerIndex beyond the banner list.
			if (index >= banners.Count)
			{
				Debug.LogErrorFormat("banner index out of range: {0}/{1}.", index, banners.Count - 1);
				return false;
			}

			var assetBundleName = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner44_600x240,
				BannerFileName(banners[index]));
			return Singleton<Storage>.Instance.IsDownloaded(assetBundleName);
		}

		private void UpdateList(NewsService.Category category)
		{
			// This query is deferred and runs again for each use below. The tab badges show unread
			// news in either category, whatever tab is selected.
			var news = parent.NewsList
				.Where(m => AppTimeUtil.IsInDateRange(AppTimeUtil.Now, m.open_date, m.close_date))
				.OrderByDescending(m => m.open_date);
			var filteredNews = news.Where(m => m.category == (int) category).ToList();
			tabNormalNew.enabled = news.Any(m => NewsService.IsUnread(m) && m.category == (int) NewsService.Category.Normal);
			tabImportantNew.enabled = news.Any(m => NewsService.IsUnread(m) && m.category == (int) NewsService.Category.Important);

			if (importantNewsNone != null)
			{
				// The empty placeholder appears only on the Important tab when it has no open
				// news.
				importantNewsNone.SetActive(category == NewsService.Category.Important && filteredNews.Count == 0);
			}

			scrollListController.UpdateList(filteredNews);
		}

		// On click banner
		private void OnBannerClick(int index)
        {
            Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0));
            showDetailSubject.OnNext(banners[index]);
		}

		// On click list node
		private void OnSelectNode(int _, object data, ScrollListNode __)
        {
            Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0));
            // Rows receive their news as object data; anything else is emitted as null.
            showDetailSubject.OnNext(data as Proto.NoticeNews);
        }

		public void OnSetupCarouselNode(int index, List<GameObject> objs)
		{
			if (objs.Count == 0)
			{
				Debug.LogError("obj count is zero");
				return;
			}

			// Only the first node object is used.
			OnUpdateCarouselNode(index, objs[0], Carousel.Direction.Forward);
		}

		public void OnUpdateCarouselNode(int index, GameObject obj, Carousel.Direction _)
		{
			var notifyBannerNode = obj.GetComponent<NotifyBannerNode>();
			if (notifyBannerNode != null)
			{
				carouselBanner.UpdateNode(notifyBannerNode, ResourceBanner.Prefix.Banner44_600x240,
					BannerFileName(banners[index]));
			}

			this.bannerIndex = index;
		}

		public void OnMovedCarouselNode(int beforeIndex, int afterIndex, GameObject obj,

			Carousel.Direction _)
		{
			var notifyBannerNode = obj.GetComponent<NotifyBannerNode>();
			if (notifyBannerNode != null)
			{
				// Passes both the old and the new banner file names so the banner helper can
				// release the old one.
				carouselBanner.UnloadOldResource(BannerFileName(banners[beforeIndex]),
					BannerFileName(banners[afterIndex]));
			}

			this.bannerIndex = afterIndex;
		}

		public void OnMoveCarousel(bool end)
		{
		}
	}
}
