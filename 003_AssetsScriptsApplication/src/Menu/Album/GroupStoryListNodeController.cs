/*
 * Renders one entry of the scrolling group list, reused for different groups as the list scrolls.
 * UpdateNodeInner first clears the previous group's icon loads and card thumbnail. It then builds
 * a new thumbnail and shows one of two layouts: an open layout with a title, up to three member
 * icons and a new badge, or a locked layout with a hidden title and silhouette slots. Taps on the
 * node button and on an open group's thumbnail both reach OnSelectNode, which hands the group to
 * the scene manager. Member icons load asynchronously under one key, and OnDestroy cancels all
 * loads under that key.
 */
namespace Assets.Scripts.Application.Menu.Album
{
    using Assets.Scripts.Application.AsyncLoading;
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Menu.Album.DB;
    using Assets.Scripts.Application.Menu.Icon;
    using Assets.Scripts.Application.UI;
    using Assets.Scripts.Application.Util;
    using Quanonia;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class GroupStoryListNodeController : ScrollListNode
    {
        [SerializeField]
        private GameObject objectBase;
        [SerializeField]
        private GameObject objectNeutral;
        [SerializeField]
        private UIButton buttonNeutral;
        [SerializeField]
        private Text textNeutralTitle;
        [SerializeField]
        private GameObject objectNeutralThumbnailIconBase;
        [SerializeField]
        private GameObject objectNeutralMember1;
        [SerializeField]
        private RawImage rawImageNeutralMember1;
        [SerializeField]
        private GameObject objectNeutralMember2;
        [SerializeField]
        private RawImage rawImageNeutralMember2;
        [SerializeField]
        private GameObject objectNeutralMember3;
        [SerializeField]
        private RawImage rawImageNeutralMember3;
        [SerializeField]
        private GameObject objectNeutralMember4;
        [SerializeField]
        private RawImage rawImageNeutralMember4;
        [SerializeField]
        private GameObject objectAndMore;
        [SerializeField]
        private GameObject objectNewBadge;
        [SerializeField]
        private GameObject objectInvertLock;
        [SerializeField]
        private Text textInvertLockTitle;
        [SerializeField]
        private GameObject objectInvertLockThumbnailIconBase;
        [SerializeField]
        private GameObject objectInvertLockMember1;
        [SerializeField]
        private GameObject objectInvertLockMember2;
        [SerializeField]
        private GameObject objectInvertLockMember3;
        [SerializeField]
        private GameObject objectInvertLockMember4;
        [SerializeField]
        private GameObject objectLockBadge;
        /// <summary>
        /// Group shown now. It is null until the first UpdateNodeInner, which is how that method
        /// knows there is nothing to clear.
        /// </summary>
        private AlbumDBGroup.GroupListData nodeData;
        private CardThumbnailBaseController cardThumbnail;
        /// <summary>
        /// Loading spinners keyed by member ID. An entry's presence also marks its icon load as
        /// still wanted.
        /// </summary>
        private Dictionary<long, GameObject> loadIconList = new Dictionary<long, GameObject>();

        /// <summary>
        /// Wires the open layout's button once. Its target group is read from nodeData at tap time,
        /// so reuse needs no rewiring.
        /// </summary>
        private void Awake()
        {
            this.buttonNeutral.onClick.AddListener(new UnityAction(this.OnSelectNode));
        }

        /// <summary>
        /// Removes one member's spinner, then cancels both the pending request and any loaded data
        /// for that member's icon file.
        /// </summary>
        private void ClearLoadedIcon(long memberID)
        {
            if (this.loadIconList.ContainsKey(memberID))
            {
                UnityEngine.Object.Destroy(this.loadIconList[memberID]);
                this.loadIconList.Remove(memberID);
            }
            string meberIconSFileName = MasterUtil.GetMeberIconSFileName(memberID);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(meberIconSFileName, meberIconSFileName, AsyncLoadingManager.Option.None);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(0x9cc8, meberIconSFileName, meberIconSFileName);
        }

        /// <summary>
        /// Starts a spinner in the slot and requests the member's small icon. An existing entry for
        /// the same member is cleared first so Add does not collide. The callback applies the
        /// texture only while the entry is still present, so a load whose entry was removed in the
        /// meantime is ignored.
        /// </summary>
        private void LoadRequestIcon(GameObject gameObject, RawImage image, long memberID)
        {
            GameObject loadingIcon = LoadingIcon.CreateLoadingIcon(gameObject.transform, new Vector3(0f, 0f, 0f));
            loadingIcon.SetActive(true);
            if (this.loadIconList.ContainsKey(memberID))
            {
                this.ClearLoadedIcon(memberID);
            }
            this.loadIconList.Add(memberID, loadingIcon);
            gameObject.SetActive(true);
            string meberIconSFileName = MasterUtil.GetMeberIconSFileName(memberID);
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(0x9cc8, AsyncLoadingManager.Category.AssetBundle, meberIconSFileName, meberIconSFileName, AsyncLoadingManager.Option.None, delegate (AsyncLoadingManager.Slot req) {
                if (this.loadIconList.ContainsKey(memberID))
                {
                    Texture2D data = SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(req.dataPath, req.inDataName);
                    image.enabled = true;
                    image.texture = data;
                    UnityEngine.Object.Destroy(this.loadIconList[memberID]);
                    this.loadIconList.Remove(memberID);
                }
            }, null, false);
        }

        /// <summary>
        /// Cancels every icon load under this node's key, destroys leftover spinners and releases
        /// the thumbnail.
        /// </summary>
        private void OnDestroy()
        {
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(0x9cc8);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(0x9cc8);
            foreach (KeyValuePair<long, GameObject> pair in this.loadIconList)
            {
                UnityEngine.Object.Destroy(pair.Value);
            }
            this.loadIconList.Clear();
            if (this.cardThumbnail != null)
            {
                this.cardThumbnail.Release();
                this.cardThumbnail = null;
            }
        }

        private void OnSelectNode()
        {
            AlbumSceneManager.Instance.ChangeStateGroupStorySelectStory(this.nodeData);
        }

        /// <summary>
        /// Called with each group that this reused node must show.
        /// </summary>
        protected override void UpdateNodeInner(object data)
        {
            AlbumDBGroup.GroupListData groupListData = data as AlbumDBGroup.GroupListData;
            // On reuse, hides the slots and clears the loads for the first three members, which
            // are the ones an open layout starts.
            if (this.nodeData != null)
            {
                this.objectNeutralMember1.SetActive(false);
                this.rawImageNeutralMember1.texture = null;
                this.objectNeutralMember2.SetActive(false);
                this.rawImageNeutralMember2.texture = null;
                this.objectNeutralMember3.SetActive(false);
                this.rawImageNeutralMember3.texture = null;
                this.objectNeutralMember4.SetActive(false);
                this.rawImageNeutralMember4.texture = null;
                this.objectAndMore.SetActive(false);
                if (this.nodeData.characterList.Count >= 1)
                {
                    this.ClearLoadedIcon(this.nodeData.characterList[0]);
                }
                if (this.nodeData.characterList.Count >= 2)
                {
                    this.ClearLoadedIcon(this.nodeData.characterList[1]);
                }
                if (this.nodeData.characterList.Count >= 3)
                {
                    this.ClearLoadedIcon(this.nodeData.characterList[2]);
                }
            }
            // Each group gets its own thumbnail, so the old one is released first.
            if (this.cardThumbnail != null)
            {
                this.cardThumbnail.Release();
                this.cardThumbnail = null;
            }
            this.nodeData = groupListData;
            this.cardThumbnail = AlbumUtil.CreateCardThumbnail(this.nodeData.masterKeyCardID, AlbumSceneManager.Instance);
            // The thumbnail goes under the open or the locked layout, whichever is about to be
            // shown.
            if (!this.nodeData.isLock)
            {
                this.cardThumbnail.transform.SetParent(this.objectNeutralThumbnailIconBase.transform, false);
            }
            else
            {
                this.cardThumbnail.transform.SetParent(this.objectInvertLockThumbnailIconBase.transform, false);
            }
            // Tapping the thumbnail selects the node as the button does and plays a system sound.
            // The thumbnail's button is enabled only for open groups.
            this.cardThumbnail.AddOnClickAction(delegate (CardThumbnailBaseController cardThumbnail) {
                this.OnSelectNode();
                Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0, false), false);
            });
            this.cardThumbnail.EnableButton(!this.nodeData.isLock);
            StoryGroup storyGroup = MasterUtil.GetStoryGroup(this.nodeData.storyGroupID);
            this.objectNeutral.SetActive(!this.nodeData.isLock);
            this.objectInvertLock.SetActive(this.nodeData.isLock);
            if (!this.nodeData.isLock)
            {
                this.textNeutralTitle.text = storyGroup.name;
                this.objectNeutralMember1.SetActive(false);
                this.objectNeutralMember2.SetActive(false);
                this.objectNeutralMember3.SetActive(false);
                this.objectNeutralMember4.SetActive(false);
                this.objectAndMore.SetActive(false);
                // At most three icons load, and four or more characters also show the and-more
                // marker. For example, five characters give icons 1 to 3 plus the marker, with
                // slot 4 hidden.
                if (this.nodeData.characterList.Count >= 1)
                {
                    this.LoadRequestIcon(this.objectNeutralMember1, this.rawImageNeutralMember1, this.nodeData.characterList[0]);
                }
                if (this.nodeData.characterList.Count >= 2)
                {
                    this.LoadRequestIcon(this.objectNeutralMember2, this.rawImageNeutralMember2, this.nodeData.characterList[1]);
                }
                if (this.nodeData.characterList.Count >= 3)
                {
                    this.LoadRequestIcon(this.objectNeutralMember3, this.rawImageNeutralMember3, this.nodeData.characterList[2]);
                }
                if (this.nodeData.characterList.Count >= 4)
                {
                    this.objectAndMore.SetActive(true);
                }
                this.objectNewBadge.SetActive(this.nodeData.isNew);
            }
            else
            {
                // Locked groups hide their name and show one silhouette per character, up to four.
                // For example, two characters show silhouettes 1 and 2.
                this.textInvertLockTitle.text = ParameterTextUtil.HiddenSecret();
                this.objectInvertLockMember1.SetActive(this.nodeData.characterList.Count >= 1);
                this.objectInvertLockMember2.SetActive(this.nodeData.characterList.Count >= 2);
                this.objectInvertLockMember3.SetActive(this.nodeData.characterList.Count >= 3);
                this.objectInvertLockMember4.SetActive(this.nodeData.characterList.Count >= 4);
                this.objectLockBadge.SetActive(true);
            }
            this.textNeutralTitle.text = storyGroup.name;
        }
    }
}
