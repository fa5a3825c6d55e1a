/*
 * Provides the top-menu part: it shows or hides a root object and gives one click stream per
 * button, which MenuRoot subscribes to on each clone it creates. A button left unassigned yields a
 * stream that never emits, so subscribers get no clicks and no error.
 */
using System;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.MenuTop
{
	public class MenuTopUI : MonoBehaviour, IMenuPart
	{
		/// <summary>
		/// The object Show and Hide toggle; if it is unassigned, both do nothing.
		/// </summary>
		[SerializeField] GameObject root;
		[SerializeField] UIButton buttonOfShop;
		[SerializeField] UIButton buttonOfItem;
		[SerializeField] UIButton buttonOfKakeraShop;
		[SerializeField] UIButton buttonOfCardBook;
		[SerializeField] UIButton buttonOfProfile;
		[SerializeField] UIButton buttonOfFriend;
		[SerializeField] UIButton buttonOfMemorialPhotograph;
		[SerializeField] UIButton buttonOfNoticeBoard;
		[SerializeField] UIButton buttonOfOption;
		[SerializeField] UIButton buttonOfHelp;
		[SerializeField] UIButton buttonOfOfficialTwitter;
		[SerializeField] UIButton buttonOfOfficialWebsite;

		/// <summary>
		/// MenuRoot calls this before it activates the clone.
		/// </summary>
		public void Show()
		{
			if (root != null)
			{
				root.SetActive(true);
			}
		}

		public void Hide()
		{
			if (root != null)
			{
				root.SetActive(false);
			}
		}

		public IObservable<Unit> ObserveButtonOfShopClicked()
		{
			return ObserveClicked(buttonOfShop);
		}

		public IObservable<Unit> ObserveButtonOfItemClicked()
		{
			return ObserveClicked(buttonOfItem);
		}

		public IObservable<Unit> ObserveButtonOfKakeraShopClicked()
		{
			return ObserveClicked(buttonOfKakeraShop);
		}

		public IObservable<Unit> ObserveButtonOfCardBookClicked()
		{
			return ObserveClicked(buttonOfCardBook);
		}

		public IObservable<Unit> ObserveButtonOfProfileClicked()
		{
			return ObserveClicked(buttonOfProfile);
		}

		public IObservable<Unit> ObserveButtonOfFriendClicked()
		{
			return ObserveClicked(buttonOfFriend);
		}

		public IObservable<Unit> ObserveButtonOfMemorialPhotographClicked()
		{
			return ObserveClicked(buttonOfMemorialPhotograph);
		}

		public IObservable<Unit> ObserveButtonOfNoticeBoardClicked()
		{
			return ObserveClicked(buttonOfNoticeBoard);
		}

		public IObservable<Unit> ObserveButtonOfOptionClicked()
		{
			return ObserveClicked(buttonOfOption);
		}

		public IObservable<Unit> ObserveButtonOfHelpClicked()
		{
			return ObserveClicked(buttonOfHelp);
		}

		public IObservable<Unit> ObserveButtonOfOfficialTwitterClicked()
		{
			return ObserveClicked(buttonOfOfficialTwitter);
		}

		public IObservable<Unit> ObserveButtonOfOfficialWebsiteClicked()
		{
			return ObserveClicked(buttonOfOfficialWebsite);
		}

		/// <summary>
		/// Observable.Never never emits and never completes, so a subscription to a missing button
		/// stays silent until it is disposed.
		/// </summary>
		static IObservable<Unit> ObserveClicked(UIButton button)
		{
			return button != null ? button.OnClickAsObservable() : Observable.Never<Unit>();
		}
	}
}
