/*
 * Drives a previous/next pager for a ranked list. Setup clamps the page, stores it with the last
 * page, shows the localized item range and sets button interactivity. Clicks publish the
 * neighbouring page number through OnPaginateAsObservable; the stored page changes only when Setup
 * is called again.
 */
using I2.Loc;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.UI
{
	/// <summary>
	/// Ranking/Lotの順位一覧で使用するページネーター。
	/// </summary>
	public class UIPaginator : MonoBehaviour
	{
		[SerializeField] private UIButton prevButton;
		[SerializeField] private UIButton nextButton;
		[SerializeField] private Text displayRange;

		private int page;
		private int lastPage;

	    private Subject<int> paginatorSubject = new Subject<int>();

		private void Awake()
		{
			// The Where filters keep emitted page numbers within 1..lastPage, even if a click
			// slips through.
			prevButton.OnClickAsObservable()
				.Where(_ => page - 1 >= 1)
				.Subscribe(_ => paginatorSubject.OnNext(page - 1))
				.AddTo(this);

			nextButton.OnClickAsObservable()
				.Where(_ => page + 1 <= lastPage)
				.Subscribe(_ => paginatorSubject.OnNext(page + 1))
				.AddTo(this);

			displayRange.text = string.Empty;
		}

        public System.IObservable<int> OnPaginateAsObservable()
        {
            return paginatorSubject.AsObservable();
        }

		public void Setup(int page, int limit, int total)
		{
			// Rounds up; for example, total 45 with limit 20 gives 3 pages.
			int maxPage = Mathf.CeilToInt((float)total / limit);

			//ページ番号を範囲内に収める
			if (page <= 0)
			{
				page = 1;
			}
			else if(page > maxPage)
			{
				page = maxPage;
			}

			this.page = page;
			this.lastPage = maxPage;

			string str;
			if (!LocalizationManager.TryGetTermTranslation("LabelPaginatorRankingRange", out str))
			{
				// key未検索状態はタグとして表示し全値表示とするため
				str = "{0} ~ {1}";
			}

			// Page 3 with limit 20 and total 45 shows "41 ~ 45"; end is capped by total.
			int start = (page - 1) * limit + 1;
			int end = Mathf.Min(page * limit, total);
			this.displayRange.text = string.Format(str, start, end);
			// The range label is hidden when there are no items.
			this.displayRange.gameObject.SetActive(total > 0);

			this.prevButton.interactable = page > 1;
			this.nextButton.interactable = page < maxPage;
		}
	}
}
