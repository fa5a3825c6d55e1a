/*
 * Keeps the member thumbnails in a scrolling pane and hands out new ones through AddAsync, which
 * waits until UseMemberThumbnailCreator has supplied a creator. Each new thumbnail gets the
 * dear-point mode chosen last and is kept in elements, and the new count is pushed to
 * numberOfElements. The selection mark, the decide button's state and the scroll position are all
 * set from outside, and clicks on the decide button are passed on through onChangeOshimen.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using Assets.Scripts.Application.Menu.Shop.ScrollList;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// The scrolling pane of member thumbnails the favourite member is chosen from. Thumbnails are
    /// handed out once a thumbnail creator is in use; the selected one shows its mark, and the
    /// decide button asks to change the favourite.
    /// </summary>
    public class MemberSelectPane : MonoBehaviour, IMemberSelector
    {
        [SerializeField]
        private MemberSelectPaneScrollingHandler scrollingHandler;

        [SerializeField]
        private ScrollRect scrollRect;

        [SerializeField]
        private Button buttonToDecide;

        /// <summary>
        /// Null until a creator is given; AddAsync waits for it to become non-null.
        /// </summary>
        private readonly ReactiveProperty<IMemberThumbnailCreator> thumbnailCreator = new ReactiveProperty<IMemberThumbnailCreator>();
        private readonly ReactiveProperty<int> numberOfElements = new ReactiveProperty<int>(0);
        private readonly Subject<Unit> onChangeOshimen = new Subject<Unit>();
        private readonly List<IMemberThumbnail> elements = new List<IMemberThumbnail>();
        private IMemberThumbnail selected;
        /// <summary>
        /// The dear-point mode for thumbnails added later; false, the default, means total dear
        /// points.
        /// </summary>
        private bool showsDearPointOfCurrentSeason;

        protected IList<IMemberThumbnail> Elements { get { return elements; } }

        protected MemberSelectPaneScrollingHandler ScrollingHandler { get { return scrollingHandler; } }

        protected virtual void Awake()
        {
            if (buttonToDecide != null)
            {
                // The subscription ends with this component through AddTo(this); when no button is
                // assigned, no change request is ever sent.
                buttonToDecide.OnClickAsObservable().Subscribe(onChangeOshimen.OnNext).AddTo(this);
            }
        }

        public void UseMemberThumbnailCreator(IMemberThumbnailCreator memberThumbnailCreator)
        {
            if (memberThumbnailCreator == null) { throw new ArgumentNullException("memberThumbnailCreator"); }
            // The scrolling handler is set up before the creator is published, so a waiting
            // AddAsync that resumes on this assignment finds the handler ready.
            scrollingHandler.Setup(memberThumbnailCreator);
            thumbnailCreator.Value = memberThumbnailCreator;
        }

        public IObservable<IMemberThumbnail> AddAsync()
        {
            // Nothing is created until subscription, and each subscription creates one thumbnail.
            // If the creator is already set, the ReactiveProperty gives it out at once; otherwise
            // the thumbnail is made when the creator arrives.
            return thumbnailCreator.Where(x => x != null).First().Select(_ =>
            {
                var element = scrollingHandler.Add();
                if (showsDearPointOfCurrentSeason) { element.ShowDearPointOfCurrentSeason(); }
                else { element.ShowDearPointOfTotal(); }
                elements.Add(element);
                numberOfElements.Value = elements.Count;
                return element;
            });
        }

        public void Remove(IMemberThumbnail element)
        {
            scrollingHandler.Remove(element);
            elements.Remove(element);
            // The count is published again from the list after the removal.
            numberOfElements.Value = elements.Count;
        }

        public void ScrollTo(IMemberThumbnail element, TimeSpan time)
        {
            scrollingHandler.ScrollTo(element, time);
        }

        public void ShowDearPointOfTotal()
        {
            // The mode is recorded before the current thumbnails are updated, so thumbnails added
            // afterwards match them.
            showsDearPointOfCurrentSeason = false;
            elements.ForEach(x => x.ShowDearPointOfTotal());
        }

        public void ShowDearPointOfCurrentSeason()
        {
            showsDearPointOfCurrentSeason = true;
            elements.ForEach(x => x.ShowDearPointOfCurrentSeason());
        }

        public IObservable<int> ObserveNumberOfElements()
        {
            return numberOfElements;
        }

        public Position ExportPosition()
        {
            // Saves the content's anchored position, or Vector2.zero when no scroll rect is set;
            // ImportPosition writes it back to restore the scroll offset.
            return new Position { ScrollPosition = scrollRect != null ? scrollRect.content.anchoredPosition : Vector2.zero };
        }

        public void ImportPosition(Position value)
        {
            if (scrollRect != null)
            {
                scrollRect.content.anchoredPosition = value.ScrollPosition;
            }
        }

        public void EnableButtonToDecide()
        {
            if (buttonToDecide != null) { buttonToDecide.interactable = true; }
        }

        public void DisableButtonToDecide()
        {
            if (buttonToDecide != null) { buttonToDecide.interactable = false; }
        }

        public void SelectElement(IMemberThumbnail element)
        {
            // Moves the selection mark: the old selection hides its mark before the new one shows
            // its own, and passing null clears the selection.
            if (selected != null) { selected.HideSelectionIcon(); }
            selected = element;
            if (selected != null) { selected.ShowSelectionIcon(); }
        }

        public IObservable<Unit> ObserveChangeOshimen()
        {
            return onChangeOshimen;
        }
    }
}
