/*
 * Scroll list of memorial stories with thumbnail preloading around the visible range. ActiveList
 * stores the story list that the preloading logic indexes. CreateNode builds each row and its
 * thumbnail, using the scene manager's texture maker. The filename and preload hooks map each
 * story's card thumbnail to requests and releases in the shared thumbnail texture dictionary.
 * Requested filenames are tracked in MemorialSceneManager.LoadThumbnailTextureList. Out-of-range
 * cleanup first drops incomplete load requests, then releases textures outside the window.
 */
using Assets.Scripts.Application.Menu.Icon;
using Dorvatro;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Memorial
{
    public class MemorialScrollListcontroller : Common.ScrollListControllerPreLoading<Story>
    {

        [SerializeField] CardThumbnailBaseController.ThumbnailType thumbnailType ;
        [SerializeField] RectTransform nodePrefab ;
        [SerializeField] ThumbnailIconController.ThumbnailType iconType = ThumbnailIconController.ThumbnailType.None;

        protected override void ActiveList(List<Story> list)
        {
            // Stored before the base call so preloading already sees the new list when the base
            // activates it.
            unitCardList = list;

        
            base.ActiveList(list);
    
        }

        protected override RectTransform CreateNode()
        {
            GameObject tmpObj;

            tmpObj = Instantiate(nodePrefab.gameObject);

            MemorialListNode listNode  = tmpObj.GetComponent<MemorialListNode>();


            // A prefab without MemorialListNode yields no node, only an error log.
            if(listNode == null)
            {
                Debug.LogErrorFormat("MemorialListNode Error");
                return null;
            }

            var thumb = CardThumbnailBaseController.Create(thumbnailType);
            thumb.IconType = iconType;
            // The icon type is written both to the thumbnail and to its icon condition.
            thumb.IconCondition.ThumbnailType = iconType;
            thumb.SetTextureMaker(MemorialSceneManager.Instance.TexMaker);


            // The row calls this before each content update, raising the base class's node-update
            // flag.
            listNode.SetListNode = SetNodeInner;

            listNode.SetThumbnailIcon(thumb);
            
            return tmpObj.GetComponent<RectTransform>();
        }

        protected override void DestroyNode(RectTransform node)
        {
            var thumb = node.GetComponent<CardThumbnailBaseController>();
            if(thumb)
            {
                thumb.Release();
            }
        }
        

        protected override string GetObjectFileName(Story obj)
        {
            var card = Service.UserService.GetCardFromStory(obj);
            // Stories without a card, or with card ID zero, have no file name and so get no
            // preload.
            return (card == null || card.card_id == 0) ? null :
                    MasterUtil.GetCardFileName(CardSize.Thumbnail, card);
        }

        protected override void PreLoadObject(string fileName)
        {
            MenuResourceManager.Instance.ThumbnailTexResDicManager.RequestThumbnailTextureResource(fileName);
        }

        protected override void PreReleaseObject(string fileName)
        {
            MenuResourceManager.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResource(fileName);
        }


        protected override void UpdatePreLoading()
        {

       

            // The window is computed from NodeNo times NodeOffset and the number of instantiated
            // nodes. The scene manager's stream-ahead count extends it.
            texturePreLoading.Update(unitCardList, MemorialSceneManager.Instance.LoadThumbnailTextureList ,
                scrollList.NodeNo * scrollList.NodeOffset,
                scrollList.instantateNodeCount,
                MemorialSceneManager.Instance.ThumbnailCardListStreamNextNum);

        }

        protected override void DeleateOutRangeTexture()
        {
            // Incomplete load requests are cleared from the tracking list before the out-of-range
            // pass runs.
            DeleateLoadRequestIncomplete(MemorialSceneManager.Instance.LoadThumbnailTextureList, MenuResourceManager.Instance.ThumbnailTexResDicManager);

            texturePreLoading.DeleateOutRange(unitCardList, MemorialSceneManager.Instance.LoadThumbnailTextureList,
            scrollList.NodeNo * scrollList.NodeOffset,
            scrollList.instantateNodeCount);


        }

        /// <summary>
        /// ロードリクエストが終わっていない物を省いたリストから余分なテクスチャを削除
        /// </summary>
        /// <param name="listFileName"></param>
        /// <param name="texDic"></param>
        public void DeleateLoadRequestIncomplete(List<string> listFileName, TextureResourceCounterManager texDic)
        {
            List<string> release = new List<string>();
            foreach (var filename in listFileName)
            {
                // Names whose release request was accepted are collected for removal. Names still
                // loading stay in the list.
                if (texDic.ReleaseThumbnailTextureResourceNonFixLoad(filename))
                {
                    release.Add(filename);
                }
            }

            //リリースリクエストを出した物をreleaselistか消去
            foreach (var filenamedel in release)
            {
                // Removal runs in a second loop because changing a List<T> during its own foreach
                // throws InvalidOperationException.
                listFileName.Remove(filenamedel);
            }

        }

        // ノード内容を更新できるようにする
        public void SetNodeInner()
        {
             isNodeUpdate = true;
        }


    } 
}
