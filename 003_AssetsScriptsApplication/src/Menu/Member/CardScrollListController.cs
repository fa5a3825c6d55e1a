/*
 * A scrolling card thumbnail list built on a pre-loading base that only creates nodes for the
 * visible range and streams their textures. Every incoming list first goes through
 * SetCardListOffset, which stores it in unitCardList with any leading blank cards, and the base
 * then works from that list. Nodes come from CreateNode and are filled by SetCardNodeInner, which
 * uses sortType to choose what is shown under each card. Texture files are requested and released
 * through the menu resource manager's thumbnail dictionary, and pending names are tracked in the
 * member scene's LoadThumbnailTextureList. SetTextureMaker has to be called before nodes are
 * created, because CreateNode hands texMaker to each new thumbnail.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.DesignPattern;
using static Assets.Scripts.Application.Dialog.SortFilterDialog;

namespace Assets.Scripts.Application.Menu.Member
{
    public class CardScrollListController : ScrollListControllerPreLoading<Dorvatro.Card>
    {
        /// <summary>
        /// Stays null until SetTextureMaker is called; each node created afterwards receives it.
        /// </summary>
        TextureMakerController texMaker;

		/// <summary>
		/// The number of blank cards placed ahead of the real ones. They have card_id 0, so they
		/// draw as empty cells and no texture is loaded for them.
		/// </summary>
		[SerializeField]
		int offsetStartCard;		

        [SerializeField]
        CardThumbnailBaseController.ThumbnailType thumbnailType = CardThumbnailBaseController.ThumbnailType.CharacterCard;

        [SerializeField]
        ThumbnailIconController.ThumbnailType iconType;

        public System.Action<CardThumbnailBaseController> OnClickCallBack;
        public System.Action<CardThumbnailBaseController> OnLongClickCallBack;
        public System.Action<CardThumbnailBaseController> OnSetCardThumbnailCallBack;
        public System.Action<ThumbnailIconController> OnSetThumbnailIconPartsCallBack;

        /// <summary>
        /// Only used when a node is filled, so a change takes effect on the next refresh.
        /// </summary>
        SortType sortType;

        protected override void ActiveList(List<Dorvatro.Card> list)
        {
            SetCardListOffset(list);
            // The padded unitCardList is passed on, not the caller's list.
            base.ActiveList(unitCardList);
        }

        protected override RectTransform CreateNode()
		{
			CardThumbnailBaseController controller = CardThumbnailBaseController.Create(thumbnailType);
			controller.IconType = iconType;
            controller.IconCondition.ThumbnailType = iconType;
			controller.SetTextureMaker(texMaker);

			// Half the width and minus half the height: a 200×300 thumbnail gets the anchor
			// position (100, -150), which moves it right and down by half its size.
			var rect = controller.GetComponent<RectTransform>().sizeDelta;
			rect.x = rect.x * 0.5f;
			rect.y = rect.y * -0.5f;
			controller.SetAnchorPos(rect);

			if(OnClickCallBack != null)
            {
                controller.AddOnClickAction(OnClickCallBack);
            }

			if(OnLongClickCallBack != null)
            {
                controller.AddOnLongPressAction(OnLongClickCallBack);
            }

			// The base list fills each visible node through this delegate, so every refill goes
			// through SetCardNodeInner.
			controller.SetListNode = SetCardNodeInner;
			controller.SetExtensionButtonArea(GetCellSize());
            return controller.GetComponent<RectTransform>();
		}

		protected override void DestroyNode(RectTransform node)
		{
            // Nodes without a thumbnail component are skipped.
            var controller = node.GetComponent<CardThumbnailBaseController>();
            if (controller)
            {
                controller.Release();
            }
		}

		protected override string GetObjectFileName(Dorvatro.Card obj)
		{
            // Blank placeholder cards and null entries return null, so they have no file to
            // pre-load.
            return (obj == null || obj.card_id == 0) ? null : MasterUtil.GetCardFileName(CardSize.Thumbnail, obj);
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
            // The visible window starts at NodeNo × NodeOffset; for example, node 3 with offset 4
            // starts at card 12. It spans instantateNodeCount cards, and the last argument sets
            // how far ahead loading streams.
            texturePreLoading.Update(unitCardList, MemberSceneManager.Instance.LoadThumbnailTextureList, scrollList.NodeNo * scrollList.NodeOffset, scrollList.instantateNodeCount, MemberSceneManager.Instance.ThumbnailCardListStreamNextNum);
        }

        protected override void DeleateOutRangeTexture()
        {
            // Requests that are still loading are dropped first, and then the textures outside the
            // current window are released.
            DeleateLoadRequestIncomplete(MemberSceneManager.Instance.LoadThumbnailTextureList, SingletonBehaviour<MenuResourceManager>.Instance.ThumbnailTexResDicManager);
            texturePreLoading.DeleateOutRange(unitCardList, MemberSceneManager.Instance.LoadThumbnailTextureList, scrollList.NodeNo * scrollList.NodeOffset, scrollList.instantateNodeCount);
        }

        public void SetSortType(SortType sort)
        {
            sortType = sort;
        }
        public void SetUnitList(List<Dorvatro.Card> list, SortType sort)
        {
            this.SetSortType(sort);
            SetCardListOffset(list);
            UpdateList(unitCardList);
        }
        /// <summary>
        /// The content position is captured before the list is replaced and written back
        /// afterwards. The scroll list is then restarted from that position.
        /// </summary>
        public void SetUnitListKeepPostion(List<Dorvatro.Card> list, SortType sort)
        {
            var sizeDelta = scrollList.GetContentPos();
            SetUnitList(list, sort);
            scrollList.SetContentPos(sizeDelta);
            scrollList.Restart();
        }

		/// <summary>
		/// The placeholders go into a copy, so the caller's list is left as it was and passing
		/// the same list again puts offsetStartCard placeholders at the front once.
		/// </summary>
		void SetCardListOffset(List<Dorvatro.Card> list)
		{
			// With no offset, the caller's list object is used directly.
			unitCardList = list;
			if(offsetStartCard > 0) 
			{
                unitCardList = new List<Dorvatro.Card>(list);
                for (int i = 0; i < offsetStartCard; i++)
                {
                    unitCardList.Insert(0, new Dorvatro.Card());
                }
			}
		}

        /// <summary>
        /// isNodeUpdate is set for every call. A null or blank card clears the thumbnail. A real
        /// card is added to the scene's new-display list, given a bottom-parts mode, and then
        /// assigned.
        /// </summary>
        public void SetCardNodeInner(CardThumbnailBaseController cardThumbnail, System.Object data)
        {
            Dorvatro.Card card = data as Dorvatro.Card;
            isNodeUpdate = true;
            if (card == null || card.card_id == 0)
            {
                cardThumbnail.SetCardData(null, null, null);
            }
            else
            {
                MemberSceneManager.Instance.AddCardNewDispList(card);

                // Member name order shows the name, skill level order shows the skill, event boost
                // order shows the boost, and acquisition, rarity, level and attribute orders show
                // the element. Any other sort type leaves the thumbnail's current mode unchanged.
                switch (sortType)
                {
                    case SortType.LabelMemberNameOrder:
                        cardThumbnail.ChangeExtraMode((int)CardThumbnailCardController.BottomPartsMode.Name);
                        break;
                    case SortType.LabelSkillLvOrder:
                        cardThumbnail.ChangeExtraMode((int)CardThumbnailCardController.BottomPartsMode.Skill);
                        break;
                    case SortType.LabelGetTheOrder:
                    case SortType.LabelRarityOrder:         // レア度順
                    case SortType.LabelLvOrder:             // レベル順
                    case SortType.LabelAttributeOrder:      // 属性順
                        cardThumbnail.ChangeExtraMode((int)CardThumbnailCardController.BottomPartsMode.Element);
                        break;
                    case SortType.LabelEventBoostOrder:
                        cardThumbnail.ChangeExtraMode((int)CardThumbnailCardController.BottomPartsMode.Boost);
                        break;
                }

                cardThumbnail.SetCardData(card, OnSetCardThumbnailCallBack, OnSetThumbnailIconPartsCallBack);
            }
        }

        // ロード中の死にデータの削除
        public void DeleateLoadRequestIncomplete(System.Collections.Generic.List<string> listFileName, TextureResourceCounterManager texDic)
        {
            // Matches are collected first and removed in a second loop, because removing from
            // listFileName while enumerating it would throw.
            System.Collections.Generic.List<string> deList = new System.Collections.Generic.List<string>();
            foreach(var name in listFileName)
            {
                // A name is dropped from the tracking list only when the dictionary reports that
                // it released it.
                if (texDic.ReleaseThumbnailTextureResourceNonFixLoad(name))
                {
                    deList.Add(name);
                }
            }
            foreach(var deName in deList)
            {
                listFileName.Remove(deName);
            }
        }

        // テクスチャメーカー設定
        public void SetTextureMaker(TextureMakerController maker) { texMaker = maker; }
    }
}
