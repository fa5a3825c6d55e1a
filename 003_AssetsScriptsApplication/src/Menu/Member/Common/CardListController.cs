/*
 * A grid of card thumbnails that does not scroll by itself: Active creates one thumbnail per card
 * at once, places it under content, and keeps it in listThumnail. After building, the content is
 * sized along the grid's growth direction from the number of cards, so an outer scroll view can
 * use it. sortType decides which bottom part each thumbnail shows, and texMaker has to be set
 * through SetTextureMaker before Active. Deacitve releases every thumbnail that has been created.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.AsyncLoading;
using static Assets.Scripts.Application.Dialog.SortFilterDialog;

namespace Assets.Scripts.Application.Menu.Member.Common
{
    public class CardListController : ControllerBase
    {
        TextureMakerController texMaker;

        [SerializeField]
        RectTransform content;

        [SerializeField]
        private	int VertexNum;

        [SerializeField]
        private int HorizonNum;

        [SerializeField]
        UnityEngine.UI.GridLayoutGroup gridGrouplistRect;

        /// <summary>
        /// Active appends to this list without clearing it, so only Deacitve empties it.
        /// </summary>
        List<CardThumbnailBaseController> listThumnail = new List<CardThumbnailBaseController>();

        SortType sortType;

        public System.Action<CardThumbnailBaseController> OnClickCallBack;
        public System.Action<CardThumbnailBaseController> OnLongClickCallBack;
        public System.Action<CardThumbnailBaseController> OnSetCardThumbnailCallBack;
        public System.Action<ThumbnailIconController> OnSetThumbnailIconPartsCallBack;

        /// <summary>
        /// Stores the sort type and then builds the list. Calling active directly instead keeps the
        /// previous sortType.
        /// </summary>
        public void Active(List<Dorvatro.Card> list, ThumbnailIconController.ThumbnailType type, SortType sort, CardThumbnailBaseController.ThumbnailType basetype = CardThumbnailBaseController.ThumbnailType.CharacterCard)
        {
            sortType = sort;
            active(list, type, basetype);
        }

        // カードリスト最大数に応じてリストのコンテンツサイズを変更する関数
        public void active(List<Dorvatro.Card> list, ThumbnailIconController.ThumbnailType type, CardThumbnailBaseController.ThumbnailType baseType = CardThumbnailBaseController.ThumbnailType.CharacterCard)
        {
            foreach (var card in list)
            {
                var thumbnail = CardThumbnailBaseController.Create(baseType);
                thumbnail.IconType = type;
                thumbnail.IconCondition.ThumbnailType = type;
                if (OnClickCallBack != null)
                {
                    thumbnail.AddOnClickAction(OnClickCallBack);
                }
                if (OnLongClickCallBack != null)
                {
                    thumbnail.AddOnLongPressAction(OnLongClickCallBack);
                }

                // Applies the texture maker, the bottom-parts mode and the card data, along with
                // the set-thumbnail callbacks.
                SetCardThumbnail(thumbnail, card);

                // Passing false keeps local layout values, so the grid layout on content positions
                // the thumbnail.
                thumbnail.transform.SetParent(content, false);
                listThumnail.Add(thumbnail);
            }

            Vector2 v_sizeDelta = content.sizeDelta;
            // When the grid fills rows first, rows = ceil(cards / HorizonNum). For example, 10
            // cards with 4 per row give 3 rows; with a cell height of 200 and spacing of 10 that
            // is 630 plus the top padding. An empty list leaves only the top padding.
            if (gridGrouplistRect.startAxis == GridLayoutGroup.Axis.Horizontal)
            {
                int v_vcardnum = Mathf.CeilToInt(list.Count / (float)HorizonNum);
                v_sizeDelta.y = (gridGrouplistRect.cellSize.y + gridGrouplistRect.spacing.y) * v_vcardnum + gridGrouplistRect.padding.top;
            }
            else
            {
                // When the grid fills columns first, columns = ceil(cards / VertexNum), and the
                // width is computed the same way using the left padding.
                int v_hcardnum = Mathf.CeilToInt(list.Count / (float)VertexNum);
                v_sizeDelta.x = (gridGrouplistRect.cellSize.x + gridGrouplistRect.spacing.x) * v_hcardnum + gridGrouplistRect.padding.left;
            }

            // The size only counts the list passed in this call, not any thumbnails kept from
            // earlier calls.
            content.sizeDelta = v_sizeDelta;
        }
        public void Deacitve()
        {
            foreach (var thumb in listThumnail)
            {
                thumb.Release();
            }
            listThumnail.Clear();
        }

        public void SetCardThumbnail(CardThumbnailBaseController cardThumbnail, Dorvatro.Card card)
        {
            cardThumbnail.SetTextureMaker(texMaker);

            // Uses the same sort-to-mode mapping as the scroll list; sort types that are not
            // listed leave the mode unchanged.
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

        // テクスチャメーカー設定
        public void SetTextureMaker(TextureMakerController maker) { texMaker = maker; }
    }
}
