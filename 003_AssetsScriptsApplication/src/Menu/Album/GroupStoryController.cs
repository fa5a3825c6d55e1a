/*
 * Drives the album's group-story screen in two layers. The first is a scrolling list of story
 * groups. The second, for one chosen group, is a grid of its stories under a header with a card
 * thumbnail and up to eight member icons. The scene manager switches the layers through the Enable
 * methods: showing the group list rebuilds it from the group database and scrolls it, and hiding
 * it saves its scroll offset. Showing the story grid builds its nodes and raises a request that
 * UpdateLate carries out once the grid has been laid out. Tapping a story either plays it or moves
 * the scene into a confirm dialog state, and the chosen item is exposed through
 * SelectMenuItemStory.
 */
namespace Assets.Scripts.Application.Menu.Album
{
    using Assets.Scripts.Application.AsyncLoading;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Menu.Album.DB;
    using Assets.Scripts.Application.Menu.Icon;
    using Assets.Scripts.Application.UI;
    using Quanonia;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;

    public class GroupStoryController : ControllerBase
    {
        [SerializeField]
        private GameObject objectBase;
        [SerializeField]
        private ScrollListController controllerGroupStoryList;
        [SerializeField]
        private GameObject objectGroupStoryList;
        [SerializeField]
        private GameObject prefabGroupStoryListNode;
        [SerializeField]
        private GameObject objectGroupStorySelectList;
        [SerializeField]
        private GridLayoutGroup gridLayoutGroupGroupStorySelectList;
        [SerializeField]
        private ScrollRect scrollRectGroupStorySelectList;
        [SerializeField]
        private GameObject prefabGroupStorySelectListNode;
        [SerializeField]
        private Text textSubTitle;
        [SerializeField]
        private GameObject objectThumbnailIconBase;
        [SerializeField]
        private GameObject objectMember1;
        [SerializeField]
        private RawImage rawImageMember1;
        [SerializeField]
        private GameObject objectMember2;
        [SerializeField]
        private RawImage rawImageMember2;
        [SerializeField]
        private GameObject objectMember3;
        [SerializeField]
        private RawImage rawImageMember3;
        [SerializeField]
        private GameObject objectMember4;
        [SerializeField]
        private RawImage rawImageMember4;
        [SerializeField]
        private GameObject objectMember5;
        [SerializeField]
        private RawImage rawImageMember5;
        [SerializeField]
        private GameObject objectMember6;
        [SerializeField]
        private RawImage rawImageMember6;
        [SerializeField]
        private GameObject objectMember7;
        [SerializeField]
        private RawImage rawImageMember7;
        [SerializeField]
        private GameObject objectMember8;
        [SerializeField]
        private RawImage rawImageMember8;
        /// <summary>
        /// Header thumbnail created in SetupHeaderGroupStorySelect and released in
        /// DeleteGroupStorySelectList.
        /// </summary>
        private CardThumbnailBaseController cardThumbnail;
        /// <summary>
        /// Copy of the database group list, held only while the group list is shown and set to null
        /// when it is hidden.
        /// </summary>
        private List<AlbumDBGroup.GroupListData> groupList;
        /// <summary>
        /// Group whose stories fill the select grid; set by SetDispGroupStoryData or, when still
        /// null on enable, looked up by RestoreDispStoryGroupID.
        /// </summary>
        private AlbumDBGroup.GroupListData dispGroupStoryData;
        private MenuItemStory selectMenuItemStory;
        /// <summary>
        /// Content position of the group list, saved on hide and reapplied on the next show when no
        /// first-time scroll is due.
        /// </summary>
        private Vector2 restoreGroupListScrollPosition;
        /// <summary>
        /// Set on a fresh, non-restore init so that the first group-list show scrolls to the first
        /// new group; cleared after that.
        /// </summary>
        private bool isFirstTimeCalculationScrollYGroupList;
        /// <summary>
        /// Pending request for UpdateLate to position the story grid; it stays set until the grid
        /// is large enough to be positioned.
        /// </summary>
        private bool isRequestChangeRestoreScrollYStoryList;
        private List<MenuItemStory> storyItemList = new List<MenuItemStory>();
        /// <summary>
        /// Loading spinners keyed by member ID; each is removed when its icon arrives or when the
        /// grid is hidden.
        /// </summary>
        private Dictionary<long, GameObject> loadIconList = new Dictionary<long, GameObject>();

        /// <summary>
        /// Builds one node per story of dispGroupStoryData into the grid and records it in
        /// storyItemList. The prefab template is inactive, so each instance is activated
        /// explicitly. menuItem is declared inside the loop, so each button lambda captures its own
        /// item.
        /// </summary>
        private void CreateGroupStorySelectList()
        {
            foreach (AlbumDBGroup.GroupStoryData data in this.dispGroupStoryData.storyList)
            {
                MenuItemStory menuItem = new MenuItemStory();
                menuItem.prefabInstance = Instantiate<GameObject>(this.prefabGroupStorySelectListNode);
                menuItem.controller = menuItem.prefabInstance.GetComponent<GroupStorySelectListNodeController>();
                menuItem.prefabInstance.SetActive(true);
                menuItem.prefabInstance.transform.SetParent(this.gridLayoutGroupGroupStorySelectList.transform, false);
                menuItem.data = data;
                Story story = MasterUtil.GetStory(data.storyID);
                // The title comes from master story data; the condition text and flags come from
                // the album record.
                menuItem.controller.Setup(AlbumDBGroup.MakeConditionText(data), story.title, data.mediaType, data.isOpen, data.isLock, data.isNew);
                menuItem.controller.SetActionButtonPlay(() => this.TapButtonOpen(menuItem));
                menuItem.controller.SetActionButtonLockItem(() => this.TapButtonLock(menuItem));
                this.storyItemList.Add(menuItem);
            }
        }

        /// <summary>
        /// Tears down the grid nodes and the header thumbnail built by CreateGroupStorySelectList
        /// and SetupHeaderGroupStorySelect.
        /// </summary>
        private void DeleteGroupStorySelectList()
        {
            foreach (MenuItemStory story in this.storyItemList)
            {
                // Destroy only takes effect at the end of the frame, so detaching first takes the
                // node out of the grid layout at once.
                story.prefabInstance.transform.SetParent(null, false);
                Destroy(story.prefabInstance);
                story.controller = null;
            }
            this.storyItemList.Clear();
            if (this.cardThumbnail != null)
            {
                this.cardThumbnail.Release();
                this.cardThumbnail = null;
            }
        }

        public void EnableGroupStory(bool isEnable)
        {
            this.objectBase.SetActive(isEnable);
        }

        /// <summary>
        /// Showing the list rebuilds it from a fresh copy of the group database and picks a scroll
        /// target. Hiding it saves the scroll offset and tears the list down.
        /// </summary>
        public void EnableGroupStoryList(bool isEnable)
        {
            this.objectGroupStoryList.SetActive(isEnable);
            if (isEnable)
            {
                this.groupList = new List<AlbumDBGroup.GroupListData>(AlbumSceneManager.Instance.DBGroup.GetList());
                this.controllerGroupStoryList.Initialize(null);
                this.controllerGroupStoryList.UpdateList(this.groupList);
                // A first-time scroll is due on a fresh scene entry or when the caller asks to
                // start from a given group; otherwise the offset saved at the last hide is reused.
                if (this.isFirstTimeCalculationScrollYGroupList || this.IsFirstTimeCalculationScrollYGroupListStartStorySelect)
                {
                    int num = 0;
                    if (this.isFirstTimeCalculationScrollYGroupList)
                    {
                        num = this.groupList.FindIndex(d => d.isNew);
                    }
                    // This check runs second, so when both flags are set the group matching
                    // RestoreDispStoryGroupID wins over the first new group.
                    if (this.IsFirstTimeCalculationScrollYGroupListStartStorySelect)
                    {
                        num = this.groupList.FindIndex(d => d.storyGroupID == this.RestoreDispStoryGroupID);
                    }
                    // FindIndex gives -1 on a miss, and the clamp turns that into index 0. For
                    // example, with no new group the index goes from -1 to 0, the top of the list.
                    num = Math.Max(num, 0);
                    this.controllerGroupStoryList.MoveToIndexPosition(num, 0f, false);
                    // Only the private flag is cleared here;
                    // IsFirstTimeCalculationScrollYGroupListStartStorySelect keeps whatever its
                    // caller set.
                    this.isFirstTimeCalculationScrollYGroupList = false;
                }
                else
                {
                    this.controllerGroupStoryList.MoveToTargetPosition(this.restoreGroupListScrollPosition, 0f);
                }
            }
            else
            {
                // Read before Terminate so the offset survives the teardown and feeds
                // MoveToTargetPosition on the next show.
                this.restoreGroupListScrollPosition = this.controllerGroupStoryList.GetContentPosition();
                this.controllerGroupStoryList.Terminate();
                this.groupList = null;
            }
        }

        /// <summary>
        /// Showing the grid fills the header and nodes, then leaves positioning to UpdateLate.
        /// Hiding it tears everything down and drops the icon loads made under the key that
        /// LoadRequestIcon uses.
        /// </summary>
        public void EnableGroupStorySelectList(bool isEnable)
        {
            this.objectGroupStorySelectList.SetActive(isEnable);
            if (isEnable)
            {
                if (this.dispGroupStoryData == null)
                {
                    // Fallback for when no group was handed in through SetDispGroupStoryData;
                    // FirstOrDefault yields null when no group matches.
                    this.dispGroupStoryData = AlbumSceneManager.Instance.DBGroup.GetList().FirstOrDefault(d => d.storyGroupID == this.RestoreDispStoryGroupID);
                }
                this.SetupHeaderGroupStorySelect();
                this.CreateGroupStorySelectList();
                // The grid has no laid-out size yet, so scrolling is deferred to UpdateLate.
                this.isRequestChangeRestoreScrollYStoryList = true;
            }
            else
            {
                // When a story is about to play, the position saved by TapButtonOpen is kept so
                // the grid comes back there. Otherwise the value 2 resets it to no saved position,
                // since a normalized scroll position lies between 0 and 1.
                if (!AlbumSceneManager.Instance.IsNextPlayStory)
                {
                    this.RestoreScrollYStoryList = 2f;
                }
                this.DeleteGroupStorySelectList();
                // Spinners still in the dictionary belong to icons that never arrived.
                foreach (KeyValuePair<long, GameObject> pair in this.loadIconList)
                {
                    Destroy(pair.Value);
                }
                this.loadIconList.Clear();
                // Cancels pending and finished icon loads made under the same key that
                // LoadRequestIcon uses.
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(0x9cc9);
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(0x9cc9);
            }
        }

        public void SetDispGroupStoryData(AlbumDBGroup.GroupListData data)
        {
            this.dispGroupStoryData = data;
        }

        /// <summary>
        /// Fills the header for dispGroupStoryData with the group name, a non-clickable key card
        /// thumbnail and the member icons. All eight member slots are hidden first, then the first
        /// min(count, 8) are shown and loaded. For example, three characters show slots 1 to 3 and
        /// leave slots 4 to 8 hidden. Characters past the eighth get no slot.
        /// </summary>
        private void SetupHeaderGroupStorySelect()
        {
            StoryGroup group = MasterUtil.GetStoryGroup(this.dispGroupStoryData.storyGroupID);
            this.textSubTitle.text = group.name;
            this.cardThumbnail = AlbumUtil.CreateCardThumbnail(this.dispGroupStoryData.masterKeyCardID, AlbumSceneManager.Instance);
            this.cardThumbnail.transform.SetParent(this.objectThumbnailIconBase.transform, false);
            this.cardThumbnail.EnableButton(false);
            this.objectMember1.SetActive(false);
            this.objectMember2.SetActive(false);
            this.objectMember3.SetActive(false);
            this.objectMember4.SetActive(false);
            this.objectMember5.SetActive(false);
            this.objectMember6.SetActive(false);
            this.objectMember7.SetActive(false);
            this.objectMember8.SetActive(false);
            if (this.dispGroupStoryData.characterList.Count >= 1)
            {
                this.LoadRequestIcon(this.objectMember1, this.rawImageMember1, this.dispGroupStoryData.characterList[0]);
            }
            if (this.dispGroupStoryData.characterList.Count >= 2)
            {
                this.LoadRequestIcon(this.objectMember2, this.rawImageMember2, this.dispGroupStoryData.characterList[1]);
            }
            if (this.dispGroupStoryData.characterList.Count >= 3)
            {
                this.LoadRequestIcon(this.objectMember3, this.rawImageMember3, this.dispGroupStoryData.characterList[2]);
            }
            if (this.dispGroupStoryData.characterList.Count >= 4)
            {
                this.LoadRequestIcon(this.objectMember4, this.rawImageMember4, this.dispGroupStoryData.characterList[3]);
            }
            if (this.dispGroupStoryData.characterList.Count >= 5)
            {
                this.LoadRequestIcon(this.objectMember5, this.rawImageMember5, this.dispGroupStoryData.characterList[4]);
            }
            if (this.dispGroupStoryData.characterList.Count >= 6)
            {
                this.LoadRequestIcon(this.objectMember6, this.rawImageMember6, this.dispGroupStoryData.characterList[5]);
            }
            if (this.dispGroupStoryData.characterList.Count >= 7)
            {
                this.LoadRequestIcon(this.objectMember7, this.rawImageMember7, this.dispGroupStoryData.characterList[6]);
            }
            if (this.dispGroupStoryData.characterList.Count >= 8)
            {
                this.LoadRequestIcon(this.objectMember8, this.rawImageMember8, this.dispGroupStoryData.characterList[7]);
            }
        }

        /// <summary>
        /// Shows the slot with a loading spinner, tracked in loadIconList by member ID, and
        /// requests the member's small icon texture asynchronously. The callback puts the texture
        /// on the image and removes the spinner.
        /// </summary>
        private void LoadRequestIcon(GameObject gameObject, RawImage image, long memberID)
        {
            GameObject loadingIcon = LoadingIcon.CreateLoadingIcon(gameObject.transform, new Vector3(0f, 0f, 0f));
            loadingIcon.SetActive(true);
            this.loadIconList.Add(memberID, loadingIcon);
            gameObject.SetActive(true);
            string meberIconSFileName = MasterUtil.GetMeberIconSFileName(memberID);
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(0x9cc9, AsyncLoadingManager.Category.AssetBundle, meberIconSFileName, meberIconSFileName, AsyncLoadingManager.Option.None, delegate (AsyncLoadingManager.Slot req) {
                Texture2D data = SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(req.dataPath, req.inDataName);
                image.enabled = true;
                image.texture = data;
                Destroy(this.loadIconList[memberID]);
                this.loadIconList.Remove(memberID);
            }, null, false);
        }

        /// <summary>
        /// Lock button handler; it acts only while the scene's state ID is 13. The chosen item is
        /// stored first so the dialog state can read it through SelectMenuItemStory. With zero
        /// unlock items the buy dialog opens; with one or more, the open confirm dialog opens.
        /// </summary>
        private void TapButtonLock(MenuItemStory menuItemStory)
        {
            if (AlbumSceneManager.Instance.GetStateID() == 13)
            {
                this.selectMenuItemStory = menuItemStory;
                if (AlbumUtil.GetItemNumGroupStoryOpen() <= 0L)
                {
                    AlbumSceneManager.Instance.ChangeState(AlbumSceneManager.State.GroupStoryDialogBuyConfirm);
                }
                else
                {
                    AlbumSceneManager.Instance.ChangeState(AlbumSceneManager.State.GroupStoryDialogOpenConfirm);
                }
            }
        }

        /// <summary>
        /// Play button handler; it acts only while the scene's state ID is 13.
        /// </summary>
        private void TapButtonOpen(MenuItemStory menuItemStory)
        {
            if (AlbumSceneManager.Instance.GetStateID() == 13)
            {
                this.selectMenuItemStory = menuItemStory;
                // Saved before PlayStory. On return, EnableGroupStorySelectList keeps this value
                // because a story is playing, and UpdateLate restores it.
                this.RestoreScrollYStoryList = this.scrollRectGroupStorySelectList.verticalNormalizedPosition;
                // Marks the story as played in the group database before it starts.
                AlbumSceneManager.Instance.DBGroup.UpdatePlayed(true, menuItemStory.data.storyGroupID, menuItemStory.data.storyID);
                AlbumSceneManager.Instance.PlayStory(menuItemStory.data.storyID, menuItemStory.controller.GetTransitionAnimationController());
            }
        }

        /// <summary>
        /// Applies the pending story-list scroll once. A saved position wins. Otherwise it targets
        /// DisquanoNiaStoryID when that is nonzero, or else the first new story. A miss (-1) is
        /// clamped to 0, the top.
        /// </summary>
        public void UpdateLate()
        {
            // The request is cleared only once a position is applied, so a call made before layout
            // simply retries on the next call.
            if (this.isRequestChangeRestoreScrollYStoryList)
            {
                // 2 is the value meaning no saved position.
                if (!this.RestoreScrollYStoryList.Equals(2f))
                {
                    this.scrollRectGroupStorySelectList.verticalNormalizedPosition = this.RestoreScrollYStoryList;
                    this.isRequestChangeRestoreScrollYStoryList = false;
                    // Reset to no saved position so the saved value is used only once.
                    this.RestoreScrollYStoryList = 2f;
                }
                else
                {
                    RectTransform transform = this.gridLayoutGroupGroupStorySelectList.transform as RectTransform;
                    RectTransform nodeTransform = this.prefabGroupStorySelectListNode.transform as RectTransform;
                    // Until the grid is taller than one node, its layout is not filled yet and the
                    // request stays pending.
                    if (transform.sizeDelta.y > nodeTransform.sizeDelta.y)
                    {
                        List<AlbumDBGroup.GroupStoryData> storyList = this.dispGroupStoryData.storyList;
                        // A zero DisquanoNiaStoryID selects the first new story; any other value
                        // selects the story with that ID.
                        int index = storyList.FindIndex(d => (AlbumSceneManager.Instance.DisquanoNiaStoryID == 0L) ? d.isNew : (d.storyID == AlbumSceneManager.Instance.DisquanoNiaStoryID));
                        index = Math.Max(index, 0);
                        this.scrollRectGroupStorySelectList.verticalNormalizedPosition = AlbumUtil.CalculationScrollListRatioFromDispIndex(this.prefabGroupStorySelectListNode, this.scrollRectGroupStorySelectList, this.gridLayoutGroupGroupStorySelectList.transform, this.gridLayoutGroupGroupStorySelectList.spacing.y, index);
                        this.isRequestChangeRestoreScrollYStoryList = false;
                        // Reset to zero after use, so a later open falls back to the first new
                        // story.
                        AlbumSceneManager.Instance.DisquanoNiaStoryID = 0L;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the screen, both layers and both node templates at start. On a fresh entry it arms
        /// the first-time group-list scroll and clears the saved story-grid position. On a restore,
        /// both keep the values set through the properties.
        /// </summary>
        protected override void OnInitailize()
        {
            this.EnableGroupStory(false);
            this.objectGroupStoryList.SetActive(false);
            this.prefabGroupStoryListNode.SetActive(false);
            this.objectGroupStorySelectList.SetActive(false);
            this.prefabGroupStorySelectListNode.SetActive(false);
            if (!AlbumSceneManager.Instance.IsRestore)
            {
                this.isFirstTimeCalculationScrollYGroupList = true;
                this.RestoreScrollYStoryList = 2f;
            }
        }

        /// <summary>
        /// Group to reopen, or to scroll to in the group list, when no group was handed in.
        /// </summary>
        public long RestoreDispStoryGroupID { get; set; }

        public AlbumDBGroup.GroupListData DispGroupListData
        {
            get
            {
                return this.dispGroupStoryData;
            }
        }

        public MenuItemStory SelectMenuItemStory
        {
            get
            {
                return this.selectMenuItemStory;
            }
        }

        public Vector2 RestoreGroupListScrollPosition
        {
            get
            {
                return this.restoreGroupListScrollPosition;
            }
            set
            {
                this.restoreGroupListScrollPosition = value;
            }
        }

        /// <summary>
        /// Normalized vertical position for the story grid, or 2 when none is saved.
        /// </summary>
        public float RestoreScrollYStoryList { get; set; }

        /// <summary>
        /// When set, the first group-list show scrolls to the group with RestoreDispStoryGroupID.
        /// </summary>
        public bool IsFirstTimeCalculationScrollYGroupListStartStorySelect { get; set; }

        /// <summary>
        /// One story node in the grid: its instance, its node controller and the album record it
        /// shows.
        /// </summary>
        public class MenuItemStory
        {
            public GameObject prefabInstance;
            public GroupStorySelectListNodeController controller;
            public AlbumDBGroup.GroupStoryData data;
        }
    }
}
