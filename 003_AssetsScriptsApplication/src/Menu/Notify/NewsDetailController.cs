/*
 * Renders one news body as parsed elements in a scroll view and exposes a return stream that
 * NewsController listens to. Parsed elements are cached per news id, so reopening an item skips
 * parsing. Show and Cleanup must be paired: Show redirects the back key to the return button and
 * spawns the elements, and Cleanup releases both.
 */
#region

using System;
using System.Collections.Generic;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Notify.Html;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Assets.Scripts.Application.Menu.Notify
{
	public class NewsDetailController : ControllerBase
	{
        [SerializeField] private NewsController parent;
        [SerializeField] private ScrollRect scrollRect;
        [SerializeField] private Container container;
        [SerializeField] private Button returnButton;

		private Subject<Unit> returnSubject = new Subject<Unit>();
		private Subject<Element> clickAnchorSubject = new Subject<Element>();
		private System.IDisposable backKeyDisposable;
		private Proto.NoticeNews currentNews;

		private Dictionary<long, List<Element>> newsElements = new Dictionary<long, List<Element>>();

		public IObservable<Unit> OnReturnObservable
		{
			get { return returnSubject; }
		}

		private void Awake()
		{
			// Anchor clicks reach NextScene only while a news item is shown and the current time
			// lies between its open and close dates. The anchor text is passed as the link.
			clickAnchorSubject.Where(_ => currentNews != null && AppTimeUtil.IsInDateRange(AppTimeUtil.Now,
				currentNews.open_date, currentNews.close_date)).Subscribe(e => parent.NextScene(e.text));
			returnButton.OnClickAsObservable().Subscribe(_ =>
			{
				Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(4));
				returnSubject.OnNext(Unit.Default);
			});
		}

		private void OnDestroy()
		{
			newsElements.Clear();
		}

		public void Show(Proto.NoticeNews news)
		{
			currentNews = news;
			backKeyDisposable = BackKeyEvent.AsInterface().RedirectTo(returnButton);

			// A value of 1 scrolls the view back to the top each time an item is shown.
			scrollRect.verticalNormalizedPosition = 1f;

			List<Element> elements;
			if (!newsElements.TryGetValue(news.id, out elements))
			{
				elements = Element.ParseDoc(news.body);
				newsElements.Add(news.id, elements);
			}

			foreach (var e in elements)
			{
				container.Spawn(e, container.transform);
				if (e.type == Element.Type.A)
				{
					// Each anchor element gets the click subject, which the filter in Awake
					// listens to.
					e.clickObserver = clickAnchorSubject;
				}
			}

            container.RenderActiveObjects();
		}

		public void Cleanup()
		{
			if (backKeyDisposable != null)
			{
				backKeyDisposable.Dispose();
				backKeyDisposable = null;
			}

			currentNews = null;

            container.Cleanup();
        }
	}
}
