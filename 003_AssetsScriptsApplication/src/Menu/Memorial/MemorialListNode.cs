/*
 * One row of the memorial scroll list. It holds a card thumbnail built by the list controller and
 * a "new" badge. SetThumbnailIcon must run before the first UpdateNodeInner, because the update
 * writes card data into that thumbnail. Each update first calls SetListNode, which the controller
 * wires to its own node-update flag. It then starts a coroutine that shows the badge for a story
 * not yet opened, once the thumbnail finishes loading.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Dorvatro;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.Scripts.Application.Menu.Memorial
{
    public class MemorialListNode : ScrollListNode
    {

        [SerializeField]
        GameObject thumbnailParent;

        CardThumbnailBaseController thumbnail = null;

        [SerializeField]
        private Image newIconObj;

        [NonSerialized]
        public Action SetListNode;
        /// <summary>
        /// Hands the thumbnail back and clears the reference, so a second call does nothing.
        /// </summary>
        public void Release()
        {
            if (thumbnail != null)
            {
                thumbnail.Release();
                thumbnail = null;
            }
        }
        public void SetThumbnailIcon(CardThumbnailBaseController thumb)
        {
            thumbnail = thumb;

            thumbnail.transform.SetParent(thumbnailParent.transform, false);
            // A tap anywhere on the thumbnail selects this row.
            thumbnail.AddOnClickAction((_) => SelectNode());
        }

        protected override void UpdateNodeInner(object data)
        {
            if(SetListNode != null)
            {
                SetListNode();
            }

            var story = data as Story;

            var card = UserService.GetCardFromStory(story);

            thumbnailParent.SetActive(true);
            thumbnail.SetCardData(card);
            // The badge is hidden first so a recycled row never shows a stale badge from its
            // previous story.
            newIconObj.enabled = false;

            StartCoroutine(ShowNew(story.story_id));
        }

        IEnumerator ShowNew(long storyID)
        {
            var isSelected = Memorial.DB.MemorialListManager.IsSelected(storyID);
           
            // Opened stories return at once and keep the badge hidden.
            if (isSelected)
            {
                yield break;
            }

            // Polls once per frame so the badge appears only after the thumbnail image is ready.
            while (!thumbnail.IsLoadingDone())
            {
                yield return YieldCache.WaitForEndOfFrame;
            }

            newIconObj.enabled = !isSelected;

        }
    } 
}
