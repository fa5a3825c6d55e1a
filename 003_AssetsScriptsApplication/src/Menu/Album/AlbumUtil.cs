/*
 * Static helpers for the album screens. They read master constants and the player's stored items
 * and currency, format a localized subtitle, estimate a scroll position for a given list index,
 * and build a card thumbnail from a card built locally out of a master card ID.
 * CreateCardThumbnail depends on CreateUserCardData and on AlbumSceneManager.Instance for its
 * texture maker.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Menu.Album
{
    public class AlbumUtil
    {
        /// <summary>
        /// The result depends on the current app time compared with the story's publish_date.
        /// </summary>
        public static bool IsPublishStory(Quanonia.Story story)
        {
            return AppTimeUtil.IsSameAfter(AppTimeUtil.Now, story.publish_date);
        }

        public static string GetTextMainStorySubTitle(string ChapterNo, string ChapterTitle)
        {
            // Assigning a string sets the localization term. The term is then converted to its
            // translated text and used as a format string, with ChapterNo as {0} and ChapterTitle
            // as {1}.
            I2.Loc.LocalizedString lz = new I2.Loc.LocalizedString();
            lz = "Album/LabelMainStorySubTitle";
            string naviMessage = string.Format(lz, ChapterNo, ChapterTitle);
            return naviMessage;
        }

        public static long GetItemIDGroupStoryOpen()
        {
            // long.Parse throws if the master constant is missing or not an integer. The same
            // applies to the other Parse-based getters below.
            return long.Parse(MasterUtil.GetConstantValue("album_story_open_item_id"));
        }

        public static long GetItemNumGroupStoryOpen()
        {
            var itemId = GetItemIDGroupStoryOpen();
            // Looks up the player's stored stack of that item. A player without the item gets 0
            // rather than null.
            var item = UserService.StoredData.item.Find(d => d.item_id == itemId);

            if (null == item)
            {
                return 0;
            }

            return item.quantity;
        }

        public static long GetShopIDGroupStoryOpenItem()
        {
            return long.Parse(MasterUtil.GetConstantValue("album_story_open_item_shop_id")); ;
        }

        public static long GetDiamondPriceGroupStoryOpenItem()
        {
            // Resolves the shop entry from the constant shop ID and returns its price.
            var shopdata = MasterUtil.GetShopItem(GetShopIDGroupStoryOpenItem());
            return shopdata.price;
        }

        public static long GetPlayerDiamondNum()
        {
            return UserService.StoredData.currency.total_coin;
        }
        public static long GetUnlockUserLevelEvent()
        {
            return long.Parse(MasterUtil.GetConstantValue("unlock_level_event"));
        }

        /// <summary>
        /// スクロールビューの見た目の比率を概算計算で取得する
        /// </summary>
        /// <param name="scrollRect">The scroll rect.</param>
        /// <returns>The scroll ratio.</returns>
        public static float CalculationScrollListRatioFromDispIndex(GameObject node, ScrollRect scrollRect, Transform transformContent, float spacingY, int dispIndex)
        {
            // The returned value follows the vertical normalized position of a ScrollRect, where 1
            // is the top and 0 is the bottom.
            float ratio = 1.0f;

            var nodeRectTransform = node.transform as RectTransform;
            var scrollRectTransform = scrollRect.transform as RectTransform;
            var contentRectTransform = transformContent as RectTransform;

            var fullScrollSize     = contentRectTransform.sizeDelta.y - scrollRectTransform.sizeDelta.y;
            var nodeScrollSize     = nodeRectTransform.sizeDelta.y;
            var nodePaddingSpaceY  = spacingY;
            var nodeAddSize        = nodeScrollSize + nodePaddingSpaceY;

            // When the content is shorter than the viewport there is nothing to scroll, so the
            // list stays at the top.
            if (fullScrollSize < 0)
            {
                ratio = 1.0f;
            }
            else
            {
                // Example: content of 1000 and viewport of 400 give a scroll range of 600. A node
                // of 100 plus spacing of 20 gives 120 per index, so dispIndex 2 yields 1 - 240/600
                // = 0.6. Index 10 would give -1, which is clamped to 0.
                ratio = Mathf.Clamp01(1.0f - (((float)dispIndex * nodeAddSize) / fullScrollSize));
            }

            return ratio;
        }

        /// <summary>
        /// 素材のキャラクカードのサムネイルを生成する
        /// </summary>
        /// <param name="masterCardID"></param>
        /// <param name="coroutineParent"></param>
        public static CardThumbnailBaseController CreateCardThumbnail(long masterCardID, MonoBehaviour coroutineParent = null)
        {
            CardThumbnailBaseController cardThumbnail = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character, AsyncLoadingManager.Option.None);
            cardThumbnail.SetTextureMaker(AlbumSceneManager.Instance.GetTextureMaker());
            cardThumbnail.IconType = ThumbnailIconController.ThumbnailType.Normal;
            // Resets the local transform so that, once parented, the thumbnail sits at the
            // parent's origin with no rotation and unit scale.
            cardThumbnail.transform.localPosition = Vector3.zero;
            cardThumbnail.transform.localEulerAngles = Vector3.zero;
            cardThumbnail.transform.localScale = Vector3.one;
            cardThumbnail.gameObject.SetActive(true);
            // No first callback is passed. The condition callback hides level and badge for this
            // plain display.
            cardThumbnail.SetCardData(CreateUserCardData(masterCardID), null, (thumbnail) =>
            {
                thumbnail.EnableLevel(false);
                thumbnail.EnableBadge(false);
            });

            return cardThumbnail;
        }

        /// <summary>
        /// クライアント上でユーザーカード情報を生成
        /// </summary>
        /// <param name="masterCardID"></param>
        public static Dorvatro.Card CreateUserCardData(long masterCardID)
        {
            // Fills fixed defaults (level 1, skill level 1, no limit break or protection) so the
            // card displays as a base version of the master card.
            Dorvatro.Card card = new Dorvatro.Card
            {
                card_id = masterCardID,
                card_property_id = 0,
                level = 1,
                active_skill_level = 1,
                limitbreak_rank = 0,
                protect = 0,
                resource_idx = 1
            };

            return card;
        }
    }
}
