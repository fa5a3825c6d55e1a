/*
 * Drives a scrolling list of album cards whose nodes are recycled thumbnails. The base list calls
 * CreateNode to build each node, and each node later calls back into SetCardNodeInner to show one
 * MemberCardData. Thumbnail textures are preloaded by file name around the visible window, tracked
 * in LoadThumbnailTextureList, requested from the shared thumbnail texture manager, and released
 * once they fall out of range. SetTextureMaker needs to be called before nodes are created,
 * because CreateNode hands each thumbnail the texMaker held at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Menu.Album.DB;

namespace Assets.Scripts.Application.Menu.Album
{
    /// <summary>
    /// アルバムカードのスクロールリストコントローラー
    /// </summary>
    internal class AlbumCardScrollListController : ScrollListControllerPreLoading<AlbumDBMember.MemberCardData>
    {
        /// <summary> リスト表示に使う画像管理 </summary>
        TextureMakerController texMaker;

        /// <summary> ノードクリック時のコールバック </summary>
        public Action<CardThumbnailBaseController> OnClickCallBack;

        /// <summary> ノードの中身をセットした時のコールバック </summary>
        public Action<CardThumbnailBaseController> OnSetCardThumbnailCallBack;

        /// <summary> ノードのアイコンの中身をセットした時のコールバック </summary>
        public Action<ThumbnailIconController> OnSetThumbnailIconPartsCallBack;

        /// <summary>
        /// 背景画像をロードした画像管理リスト
        /// </summary>
        List<string> LoadThumbnailTextureList = new List<string>();

        /// <summary>
        /// Keeps the list in unitCardList before the base runs, because the preloading and
        /// range-deletion steps below index into unitCardList.
        /// </summary>
        protected override void ActiveList(List<AlbumDBMember.MemberCardData> list)
        {
            unitCardList = list;
            base.ActiveList(list);
        }

        /// <summary>
        /// Builds one reusable node. Its texture maker and click action are fixed here, so later
        /// changes to texMaker or OnClickCallBack do not reach nodes that already exist.
        /// </summary>
        protected override RectTransform CreateNode()
        {
            CardThumbnailBaseController thumbnail = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.CharacterCard, AsyncLoadingManager.Option.None);
            thumbnail.IconType = ThumbnailIconController.ThumbnailType.AlbumCard;
            thumbnail.IconCondition.ThumbnailType = ThumbnailIconController.ThumbnailType.AlbumCard;
            thumbnail.SetTextureMaker(texMaker);

            // Shifts the anchored position by half the node size, right and down. For example, a
            // size of (200, 300) gives (100, -150).
            Vector2 moveVector = thumbnail.GetComponent<RectTransform>().sizeDelta;
            moveVector.x *= 0.5f;
            moveVector.y *= -0.5f;
            thumbnail.SetAnchorPos(moveVector);

            if (OnClickCallBack != null)
            {
                thumbnail.AddOnClickAction(OnClickCallBack);
            }
            // The node calls this delegate whenever the list assigns it new data, so card content
            // is refreshed per recycled node rather than per creation.
            thumbnail.SetListNode = SetCardNodeInner;

            return thumbnail.transform as RectTransform;
        }

        /// <summary>
        /// Expects data to be a MemberCardData. Any other object becomes null after the cast, and
        /// nodeData.masterCardID would then throw. The card shown is built on the client from the
        /// master ID alone, not taken from the player's owned card.
        /// </summary>
        public void SetCardNodeInner(CardThumbnailBaseController cardThumbnail, object data)
        {
            AlbumDBMember.MemberCardData nodeData = data as AlbumDBMember.MemberCardData;
            isNodeUpdate = true;
            // The second callback applies condition updates. Cards the player has not obtained
            // show the unknown state, badge and level are hidden, and the counter shows opened
            // stories out of the maximum number of stories.
            cardThumbnail.SetCardData(AlbumUtil.CreateUserCardData(nodeData.masterCardID), (c) =>
            {
                c.IconCondition.IsEnableSelect = true;
            }, (c) =>   //コンディション更新
            {
                c.EnableUnkown(!nodeData.isGet);
                c.EnableBadge(false);
                c.EnableLevel(false);
                c.SetMemoreis(true, nodeData.GetOpenCardStoryNum(), nodeData.GetMaxCardStoryNum());                
            });

            // Unobtained cards get a disabled button, so OnClickCallBack only fires for cards the
            // player owns.
            cardThumbnail.EnableButton(nodeData.isGet);
        }

        protected override void DestroyNode(RectTransform node)
        {
            CardThumbnailBaseController cardThumbnail = node.GetComponent<CardThumbnailBaseController>();
            if (cardThumbnail)
            {
                cardThumbnail.Release();
            }
        }

        protected override string GetObjectFileName(AlbumDBMember.MemberCardData obj)
        {
            // A null entry or a master ID of 0 yields no file name, so nothing is preloaded for
            // it.
            if (obj == null || obj.masterCardID == 0) return null;

            return MasterUtil.GetCardFileName(CardSize.Thumbnail, obj.masterCardID, CardResourceIndex.Defalut);
        }

        // 指定したノード用のリソースロード
        protected override void PreLoadObject(string fileName)
        {
            MenuResourceManager.Instance.ThumbnailTexResDicManager.RequestThumbnailTextureResource(fileName);
        }

        // 指定したノード用のリソースを解放
        protected override void PreReleaseObject(string fileName)
        {
            MenuResourceManager.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResource(fileName);
        }

        #region ※テクスチャ読み込み管理処理

        /// <summary>
        /// Starts preloading from the first data index of the current window, which is NodeNo times
        /// NodeOffset, and covers as many entries as there are instantiated nodes.
        /// </summary>
        protected override void UpdatePreLoading()
        {
            // データ更新（新規ロード）
            texturePreLoading.Update(unitCardList, LoadThumbnailTextureList, scrollList.NodeNo * scrollList.NodeOffset, scrollList.instantateNodeCount, 2);
        }

        // ノードとともにリソース更新
        protected override void DeleateOutRangeTexture()
        {
            // Pending requests that have not finished loading are cleared first, and only then are
            // textures outside the current window released.
            DeleateLoadRequestIncomplete(LoadThumbnailTextureList, MenuResourceManager.Instance.ThumbnailTexResDicManager);
            texturePreLoading.DeleateOutRange(unitCardList, LoadThumbnailTextureList, scrollList.NodeNo * scrollList.NodeOffset, scrollList.instantateNodeCount);
        }

        /// <summary>
        /// Entries whose pending request the manager reports as released are dropped from
        /// listFileName. Finished loads stay in the list.
        /// </summary>
        public void DeleateLoadRequestIncomplete(List<string> listFileName, TextureResourceCounterManager texDic)
        {
            List<string> clearDataCheck = new List<string>();
            foreach (string fileName in listFileName)
            {
                // Note: （不具合のため）一時的にリクエストのスタックをクリア.
                if (texDic.ReleaseThumbnailTextureResourceNonFixLoad(fileName))
                {
                    clearDataCheck.Add(fileName);
                }
            }

            // Removal happens in a second loop because removing items from a List while
            // enumerating it with foreach throws InvalidOperationException.
            foreach (string fileName in clearDataCheck)
            {
                listFileName.Remove(fileName);
            }
        }
        #endregion

        /// <summary>
        /// リスト表示用の背景を管理するコントローラーを設定する
        /// </summary>
        /// <param name="maker"></param>
        public void SetTextureMaker(TextureMakerController maker)
        {
            texMaker = maker;
        }
    }

}
