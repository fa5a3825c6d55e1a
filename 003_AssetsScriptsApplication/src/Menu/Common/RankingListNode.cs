/*
 * Fills one ranking list row from a RankListUser. It shows the leader card in the thumbnail and
 * the rank and score in either the own-user panel or the other-user panel, depending on whether
 * the row's uid matches the logged-in user.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;

using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;


namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// ランキングリストのノード
    /// </summary>
    public class RankingListNode : ScrollListNode
    {
        [SerializeField]
        RankingUserInfo other;

        [SerializeField]
        RankingUserInfo mine;

        /// <summary>
        /// Must be set through SetCardThumbnail before the first update, because UpdateNodeInner
        /// uses it without a check.
        /// </summary>
        CardThumbnailBaseController thumbnail;

        /// <summary>
        /// UIへのカードサムネイル参照をセットします
        /// </summary>
        /// <param name="thumbnail">カードサムネイルUI</param>
        public void SetCardThumbnail(CardThumbnailBaseController thumbnail)
        {
            this.thumbnail = thumbnail;
        }

        /// <summary>
        /// スクロールノードを更新
        /// </summary>
        protected override void UpdateNodeInner(System.Object data)
        {
            // Any data that is not a RankListUser is logged and skipped, and the row keeps what it
            // showed before.
            Proto.RankListUser user = data as Proto.RankListUser;
            if (null == user)
            {
                UnityEngine.Debug.LogError("RankListUser is null");
                return;
            }

            // カード情報をUIに表示
            thumbnail.SetCardData(user.user.leader, null, null);

            // 自分のランキングであるかどうかを判定
            bool isMe = user.user.uid == UserService.User.uid;

            // 自分と他の人で表示情報を切り替える
            other.gameObject.SetActive(!isMe);
            mine.gameObject.SetActive(isMe);

            // Only the visible panel is updated. The hidden one keeps data from an earlier row.
            if (isMe)
            {
                // 自分のランキング
                mine.UpdateInfo(user.rank, user.score, user.user, thumbnail.transform);
            }
            else
            {
                // 他の人のランキング
                other.UpdateInfo(user.rank, user.score, user.user, thumbnail.transform);
            }
        }
    }

}
