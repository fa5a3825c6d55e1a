/*
 * Specialises the preloading scroll list for Cards. It creates and releases card thumbnail nodes,
 * maps each card to a thumbnail file name, and loads and releases textures through
 * MenuResourceManager's thumbnail counter as the list moves. Before a list is handed to the base
 * class, SetCardListOffset prepends offsetStartCard empty Cards; null cards and cards with card_id
 * 0 get no file name and render blank. The tap, long-press and texture-maker settings are read
 * when a node is created, so they must be set before the list is activated.
 * loadThumbnailTextureList holds requested file names, which the preloading helper updates and
 * DeleateOutRangeTexture trims.
 */
using System;
using System.Collections.Generic;
using Dorvatro;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Menu.Library
{
    public class LibraryScrollListController : ScrollListControllerPreLoading<Card> 
    {
        /// <summary>
        /// Number of blank placeholder slots placed before the first card.
        /// </summary>
        [SerializeField] int offsetStartCard = 0;
        [SerializeField] CardThumbnailBaseController.ThumbnailType thumbnailType;
        [SerializeField] ThumbnailIconController.ThumbnailType iconType;
        [SerializeField] private int thumbnailTextureListStreamNextNum = 0;
        private TextureMakerController texMaker;
        public Action<CardThumbnailBaseController> OnClickCallBack;
        public Action<CardThumbnailBaseController> OnLongClickCallBack;
        public Action<CardThumbnailBaseController> OnSetCardThumbnailCallBack;
        public Action<ThumbnailIconController> OnSetThumbnailIconPartsCallBack;
        /// <summary>
        /// Names of the thumbnail textures requested so far.
        /// </summary>
        private List<string> loadThumbnailTextureList = new List<string>();

        protected override void ActiveList(List<Card> list)
        {
            // The base list receives the padded unitCardList, not the list passed in.
            SetCardListOffset(list);
            base.ActiveList(unitCardList);
        }

        protected override UnityEngine.RectTransform CreateNode()
        {
            CardThumbnailBaseController crtb = CardThumbnailBaseController.Create(thumbnailType);
            UnityEngine.RectTransform node = crtb.GetComponent<UnityEngine.RectTransform>();
            crtb.IconType = iconType;
            crtb.IconCondition.ThumbnailType = iconType;
            crtb.SetTextureMaker(this.texMaker);

            // Offsets the thumbnail by half the node's width right and half its height down from
            // the top-left anchor; e.g. a 200x240 node gives (100, -120).
            UnityEngine.Vector2 pos = node.sizeDelta;
            pos.x *= 0.5f;
            pos.y *= -0.5f;
            crtb.SetAnchorPos(pos);

            // Both anchors sit at the parent's top-left, so the offset above is measured from that
            // corner.
            node.anchorMin = new UnityEngine.Vector2(0, 1);
            node.anchorMax = new UnityEngine.Vector2(0, 1);

            if (null != this.OnClickCallBack)
            {
                // The delegate is read now, so a callback assigned after a node exists does not
                // reach that node.
                crtb.AddOnClickAction(this.OnClickCallBack);
            }

            if (null != this.OnLongClickCallBack)
            {
                crtb.AddOnLongPressAction(this.OnLongClickCallBack);
            }

            // Each node fills itself through SetCardNodeInner when given its data.
            crtb.SetListNode = SetCardNodeInner;

            return node;
        }

        protected override void DestroyNode(UnityEngine.RectTransform node)
        {
            CardThumbnailBaseController cardThumbnail = node.GetComponent<CardThumbnailBaseController>();
            // The Unity bool check is false when the component is missing or destroyed.
            if (cardThumbnail)
            {
               cardThumbnail.Release();
            }
        }

        protected override string GetObjectFileName(Card obj) 
        {
            // Null or blank placeholder cards have no texture to load.
            if ((null == obj) || (obj.card_id == 0)) return null;
            return MasterUtil.GetCardFileName(CardSize.Thumbnail, obj);
        }

        protected override void PreLoadObject(string fileName)
        {
            SingletonBehaviour<MenuResourceManager>.Instance.ThumbnailTexResDicManager.RequestThumbnailTextureResource(fileName);
        }

        protected override void PreReleaseObject(string fileName)
        {
            SingletonBehaviour<MenuResourceManager>.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResource(fileName);
        }

        protected override void UpdatePreLoading()
        {
            // The start index passed is NodeNo times NodeOffset (e.g. 3 × 4 = 12), followed by
            // instantateNodeCount.
            texturePreLoading.Update(unitCardList, loadThumbnailTextureList, scrollList.NodeNo * scrollList.NodeOffset, scrollList.instantateNodeCount, thumbnailTextureListStreamNextNum);
        }

        protected override void DeleateOutRangeTexture()
        {
            // Drops pending requests that ReleaseThumbnailTextureResourceNonFixLoad accepts first,
            // then releases textures outside the current range.
            DeleateLoadRequestIncomplete(loadThumbnailTextureList, SingletonBehaviour<MenuResourceManager>.Instance.ThumbnailTexResDicManager);

            texturePreLoading.DeleateOutRange(unitCardList, loadThumbnailTextureList, scrollList.NodeNo * scrollList.NodeOffset, scrollList.instantateNodeCount);
        }

        public void SetSortType(SortFilterDialog.SortType sort)
        {
        }

        public void SetUnitList(List<Card> list, SortFilterDialog.SortType sort)
        {
            SetSortType(sort);
            SetCardListOffset(list);
            this.UpdateList(unitCardList);
        }
        /// <summary>
        /// Inserts the placeholders into a copy of the list passed in, so the caller's list is left
        /// as it was. Each insert at 0 pushes the earlier ones back.
        /// </summary>
        void SetCardListOffset(List<Card> list)
        {
            unitCardList = list;
            if (this.offsetStartCard > 0)
            {
                // With offsetStartCard 0, unitCardList is the caller's list itself; with 2 and [A,
                // B] it becomes [blank, blank, A, B].
                unitCardList = new List<Card>(list);
                for (var i = 0; i < this.offsetStartCard; i++)
                {
                    unitCardList.Insert(0, new Card());
                }
            }
        }
        public void SetCardNodeInner(CardThumbnailBaseController cardThumbnail, object data)
        {
            var inData = data as Card;

            isNodeUpdate = true;
            // Blank slots clear the thumbnail instead of showing a card.
            if (null == inData || inData.card_id == 0)
            {
                cardThumbnail.SetCardData(null, null, null);
            }
            else
            {
               // Passes the icon callback through so LibraryController can set the unknown and
               // available marks.
               cardThumbnail.SetCardData(inData, OnSetCardThumbnailCallBack, OnSetThumbnailIconPartsCallBack);
            }
        }

        public void DeleateLoadRequestIncomplete(List<string> listFileName, TextureResourceCounterManager texDic)
        {
            // Removal runs in a second loop because removing from listFileName inside its own
            // foreach would throw.
            List<string> deleateList = new List<string>();
            foreach (string fileName in listFileName)
            {
                if (texDic.ReleaseThumbnailTextureResourceNonFixLoad(fileName))
                {
                    deleateList.Add(fileName);
                }
            }

            foreach (string fileName in deleateList)
            {
                listFileName.Remove(fileName);
            }
        }

        public void SetTextureMaker(TextureMakerController maker)
        {
            texMaker = maker;
        }
    }
}
