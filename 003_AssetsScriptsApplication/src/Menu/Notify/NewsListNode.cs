/*
 * A scroll list row that shows one news item's type label, unread mark, title and open date, and
 * selects itself when its button is clicked.
 */
#region

using System;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Assets.Scripts.Application.Menu.Notify
{
	public class NewsListNode : ScrollListNode
	{
		[SerializeField] private GameObject[] labels;
		[SerializeField] private GameObject iconNew;
		[SerializeField] private Text title;
		[SerializeField] private Text date;
		[SerializeField] private Button button;


		private void Awake()
		{
			button.onClick.AddListener(SelectNode);
		}

		protected override void UpdateNodeInner(object data)
		{
			var news = data as Proto.NoticeNews;
			if (news == null)
			{
				Debug.LogError("news is null");
				return;
			}

			for (var i = 0; i < labels.Length; i++)
			{
				// Label i is shown only when news.type equals i + 1, so type 0 or a type beyond
				// the array shows no label.
				labels[i].SetActive(i + 1 == news.type);
			}

			iconNew.SetActive(NewsService.IsUnread(news));
			title.text = news.title;
			// open_date is parsed with DateTime.Parse and shown as year/month/day.
			date.text = DateTime.Parse(news.open_date).ToString("yyyy/MM/dd");
		}
	}
}
