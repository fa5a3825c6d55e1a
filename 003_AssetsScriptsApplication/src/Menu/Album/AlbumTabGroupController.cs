/*
 * Drives the album's member-story screen tab group, which switches between a member story list, a
 * card list, a per-card story list, a photo list and a voice list. Each tab is a state in a
 * StateMachine. Its enter and exit callbacks build or tear down that tab's list, while two
 * ObjectSwicher instances toggle the matching tab header and list object. The owning
 * MemberStoryController is passed in through Enable and must be set before a tab is entered,
 * because every callback reads list data from it and saves and restores scroll positions on it.
 * Picking a card in the card list calls ChangeTabCardStory, which moves to the card story state.
 * LateUpdate then places that list's scroll position over one or more frames, once its layout has
 * grown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Profiling;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using Assets.Scripts.Application.Transision;
using Assets.Scripts.Application.Cri;


using Assets.Scripts.Application.Menu.Common;

using MemberCardData = Assets.Scripts.Application.Menu.Album.DB.AlbumDBMember.MemberCardData;
using MemberStoryData = Assets.Scripts.Application.Menu.Album.DB.AlbumDBMember.MemberStoryData;
using MemberCardStoryData = Assets.Scripts.Application.Menu.Album.DB.AlbumDBMember.MemberCardStoryData;

namespace Assets.Scripts.Application.Menu.Album
{
    /// <summary>
    /// Enable casts a TabType straight to a state ID, so the state IDs used throughout this class
    /// equal the integer values of TabType.
    /// </summary>
    public class AlbumTabGroupController : ControllerBase
    {
        /// <summary>
        /// Keep this order: None through VoiceList cast to 0 through 5, which are the state IDs
        /// registered in OnInitailize and the keys of both switchers.
        /// </summary>
        public enum TabType
        {
            None,           //!< 未選択状態

            MemberStory,    //!< メンバーストーリー
            Card,           //!< カード一覧
            CardStory,      //!< カードストーリー
            PhotoList,      //!< フォト一覧
            VoiceList,      //!< ボイス一覧
        }

        //--------------------------------------------------------
        // データ定義
        //--------------------------------------------------------

        public class CardStoryNode
        {
            /// <summary>
            /// One row of the card story list. EnableCardStory creates the instance and controller,
            /// and destroys them again when the tab is left.
            /// </summary>
            public MemberCardStoryData data = null;
            /// <summary>
            /// Cached from controller.GetNodeHeight when the node is built, so LateUpdateCardStory
            /// can sum heights without reading the layout.
            /// </summary>
            public float         nodeHeight = 0f;
            public GameObject    instance;
            public CardStoryListNodeController controller = null;
        }
        
        //--------------------------------------------------------
        // インスペクター設定項目
        //--------------------------------------------------------

        // Information
        [SerializeField]
        private GameObject objectBase;
        /// <summary>
        /// The UITab has four positions while there are five states, so its index always comes from
        /// ConvertTabIndexToTabType.
        /// </summary>
        [SerializeField]
        private UITab      tab;
        [SerializeField]
        private GameObject objectTabWindow;


        // みんなのチャンネル
        [SerializeField]
        private UIButton   buttonTabMemberStory;
        [SerializeField]
        private GameObject objectTabMemberStoryActive;
        [SerializeField]
        private GameObject objectTabMemberStoryNonActive;
        [SerializeField]
        private GameObject objectTabMemberStoryNewBadge;

        // カードストーリー
        [SerializeField]
        private UIButton   buttonTabCardStory;
        [SerializeField]
        private GameObject objectTabCardStoryActive;
        [SerializeField]
        private GameObject objectTabCardStoryNonActive;
        [SerializeField]
        private GameObject objectTabCardStoryNewBadge;

        // フォト一覧
        [SerializeField]
        private UIButton   buttonTabPhotoList;
        [SerializeField]
        private GameObject objectTabPhotoListActive;
        [SerializeField]
        private GameObject objectTabPhotoListNonActive;
        [SerializeField]
        private GameObject objectTabPhotoListNewBadge;

        // ボイス一覧
        [SerializeField]
        private UIButton   buttonTabVoiceList;
        [SerializeField]
        private GameObject objectTabVoiceListActive;
        [SerializeField]
        private GameObject objectTabVoiceListNonActive;
        [SerializeField]
        private GameObject objectTabVoiceListNewBadge;

        // みんなのチャンネル登録
        [SerializeField]
        private GameObject                   objectMemberStory;
        [SerializeField]
        private ScrollListController         controllerMemberStoryList;

        // カードストーリー登録
        [SerializeField]
        private GameObject                   objectCardStory;
        /// <summary>
        /// Shows the card thumbnails of the card list tab; a tap is routed through OnClickCallBack
        /// into ChangeTabCardStory.
        /// </summary>
        [SerializeField]
        private AlbumCardScrollListController controllerScrollListCardList;
        [SerializeField]
        private GameObject                   objectCardList;
        [SerializeField]
        private GameObject                   objectCardStoryList;
        /// <summary>
        /// Parent of the thumbnail that EnableCardStory creates each time a card story is opened.
        /// </summary>
        [SerializeField]
        private GameObject                   objectThumbnailIconBase;
        [SerializeField]
        private Text                         textCardName;
        [SerializeField]
        private GameObject                   objectCardStoryListContent;
        /// <summary>
        /// This scroll rect and the layout group below supply the viewport size and spacing for the
        /// scroll placement in LateUpdateCardStory.
        /// </summary>
        [SerializeField]
        private ScrollRect                   scrollRectCardStoryList;
        [SerializeField]
        private VerticalLayoutGroup          verticalLayoutGroupCardStoryList;

        //カードストーリーのノードPrefab
        [SerializeField]
        private GameObject prefabCardStoryListNode;

        //フォト一覧登録
        [SerializeField]
        private GameObject           objectPhotoStory;
        [SerializeField]
        private ScrollListController controllerPhotoList;

        // ボイス一覧登録
        [SerializeField]
        private GameObject           objectVoiceStory;
        [SerializeField]
        private ScrollListController controllerVoiceList;

        //--------------------------------------------------------
        // メンバ変数
        //--------------------------------------------------------
        private MemberStoryController          parentController;
        /// <summary>
        /// Holds states 0 to 5. LateUpdate checks StateID against 3 to know that the card story tab
        /// is showing.
        /// </summary>
        private StateMachine              tabState = new StateMachine();
        /// <summary>
        /// Keys 2 and 3 are registered with the same header objects, so the card tab header lights
        /// for both the card list and a card story.
        /// </summary>
        private ObjectSwicher             tabSwicher  = new ObjectSwicher();
        /// <summary>
        /// Switches the list body for each state; key 3 shows the card story list rather than the
        /// card list.
        /// </summary>
        private ObjectSwicher             listSwicher = new ObjectSwicher();

        /// <summary>
        /// Set by the tab buttons and ChangeTabCardStory, and cleared at the end of every Enable
        /// call. While it is true, Enable(false) keeps the current tab instead of resetting it.
        /// </summary>
        private bool isChangeFromTab    = false;
        /// <summary>
        /// Written only by the Enable* callbacks after a tab is built, and reset to None by a plain
        /// disable in Enable. It stops a tab from being rebuilt when it is already shown.
        /// </summary>
        private TabType currentTabType = TabType.None;

        /// <summary>
        /// Non-null only while the card list tab is built; the exit branch of EnableCard uses this
        /// to decide whether there is a position to save and a list to release.
        /// </summary>
        private List<MemberCardData> cardList = null;

        /// <summary>
        /// Rebuilt on every card story open and set to null on leaving, so the exit branch runs
        /// only once.
        /// </summary>
        public List<CardStoryNode> listNode;
        private CardThumbnailBaseController   cardThumbnail = null;

        //スクロールリストに渡すデータ
        private List<MemberStoryData> memberStoryList;        //!< みんなのチャンネル
        /// <summary>
        /// Like memberStoryList, these hold copies of the member card list while their tab is open
        /// and are null otherwise; the exit branches test for that.
        /// </summary>
        private List<MemberCardData>   photoMemberCardList;   //!< フォト一覧
        private List<MemberCardData>   voiceMemberCardList;   //!< ボイス一覧
        //--------------------------------------------------------
        // イベント
        //--------------------------------------------------------

        protected override void OnInitailize()
        {
            // State 0 has no callbacks. For 1 to 5, the enter lambda passes its first argument as
            // beforeState and the exit lambda passes its second as nextState, though none of the
            // Enable* methods read them.
            tabState.Register(0, null, null, null);
            tabState.Register(1, null, (b, c) => EnableMemberStory (true,  b, 0), (c, n) => EnableMemberStory (false, 0, n));
            tabState.Register(2, null, (b, c) => EnableCard(true, b, 0), (c, n) => EnableCard(false, 0, n));
            tabState.Register(3, null, (b, c) => EnableCardStory(true, b, 0), (c, n) => EnableCardStory(false, 0, n));
            tabState.Register(4, null, (b, c) => EnablePhoto(true, b, 0), (c, n) => EnablePhoto(false, 0, n));
            tabState.Register(5, null, (b, c) => EnableVoice (true, b, 0), (c, n) => EnableVoice (false, 0, n));


            // Both switchers are keyed by state ID; the list switcher has no inactive object, so
            // only the active list is toggled.
            tabSwicher.Register (1, objectTabMemberStoryActive, objectTabMemberStoryNonActive);
            tabSwicher.Register (2, objectTabCardStoryActive,   objectTabCardStoryNonActive);
            tabSwicher.Register (3, objectTabCardStoryActive,   objectTabCardStoryNonActive);
            tabSwicher.Register (4, objectTabPhotoListActive,   objectTabPhotoListNonActive);
            tabSwicher.Register (5, objectTabVoiceListActive,   objectTabVoiceListNonActive);

            listSwicher.Register(1, objectMemberStory, null);
            listSwicher.Register(2, objectCardList, null);
            listSwicher.Register(3, objectCardStoryList, null);
            listSwicher.Register(4, objectPhotoStory, null);
            listSwicher.Register(5, objectVoiceStory, null);

            // Every header and list is switched off here, before any tab is entered.
            tabSwicher.Change (1, false);
            tabSwicher.Change (2, false);
            tabSwicher.Change (3, false);
            tabSwicher.Change (4, false);
            tabSwicher.Change (5, false);

            listSwicher.Change(1, false);
            listSwicher.Change(2, false);
            listSwicher.Change(3, false);
            listSwicher.Change(4, false);
            listSwicher.Change(5, false);

            // Each tab button ignores a tap on the tab already shown, otherwise queues the state,
            // marks the change as tab-driven and moves the UITab.
            buttonTabMemberStory.onClick.AddListener(() =>
            {
                if (currentTabType != TabType.MemberStory)
                {
                    tabState.SetNext(1);
                    isChangeFromTab = true;
                    tab.ChangeAt(ConvertTabIndexToTabType(TabType.MemberStory));
                }
            });
            // This compares against Card, not CardStory, so a tap while a card story is shown
            // returns to the card list.
            buttonTabCardStory.onClick.AddListener(() =>
            {
                if (currentTabType != TabType.Card)
                {
                    tabState.SetNext(2);
                    isChangeFromTab = true;
                    tab.ChangeAt(ConvertTabIndexToTabType(TabType.Card));
                }
            });
            
            buttonTabPhotoList.onClick.AddListener(() =>
            {
                if (currentTabType != TabType.PhotoList)
                {
                    tabState.SetNext(4);
                    isChangeFromTab = true;
                    tab.ChangeAt(ConvertTabIndexToTabType(TabType.PhotoList));
                }
            });
            buttonTabVoiceList.onClick.AddListener(() =>
            {
                if (currentTabType != TabType.VoiceList)
                {
                    tabState.SetNext(5);
                    isChangeFromTab = true;
                    tab.ChangeAt(ConvertTabIndexToTabType(TabType.VoiceList));
                }
            });

            // The card name stays empty except while a card story is shown.
            textCardName.text = string.Empty;
        }
        /// <summary>
        /// Drives the tab state machine every frame; SetNext calls from the buttons, Enable and
        /// ChangeTabCardStory all go to this machine.
        /// </summary>
        void Update()
        {
            if (tabState != null)
            {
                tabState.Update();
            }
        }

        /// <summary>
        /// LateUpdate.
        /// </summary>
        private void LateUpdate()
        {
            // Only state 3, the card story tab, needs per-frame scroll placement.
            if (tabState.StateID == 3)
            {
                LateUpdateCardStory();
            }
        }

        /// <summary>
        /// カードストーリータブのみの処理.
        /// </summary>
        private void LateUpdateCardStory()
        {
            // EnableCardStory sets this flag while building nodes, so this block runs once, on the
            // first LateUpdate after a non-empty story list is built.
            if (parentController.IsRequestCardStoryList)
            {
                // 開いた時だけ最終ノードがソートの都合で一番下にあるので、
                // 複数回Updateしないとスクロール可能な長さが取得できない。

                if (parentController.RestoreCardStoryListPosition.Equals(2f))
                {
                    //最後までスクロールしたらUpdateを止める
                    RectTransform rectScrollArea      = scrollRectCardStoryList.transform as RectTransform;
                    // A stored value of 2f, written when the card list opens and after a position
                    // is applied, means no saved position, so one is computed from the cached node
                    // heights. A position saved by a story's play callback skips this block and is
                    // applied as is.
                    float         spacing             = verticalLayoutGroupCardStoryList.spacing;
                    float         contentsHeight      = listNode.Sum(d => d.nodeHeight);
                    contentsHeight += verticalLayoutGroupCardStoryList.spacing*listNode.Count;
                    // Example: four nodes of height 100 with spacing 10 give contentsHeight 400 +
                    // 40 = 440; with a 200-high viewport, scrollHeight is 240.
                    float         scrollHeight        = contentsHeight - rectScrollArea.sizeDelta.y;

                    //限界地点のノードインデックスを計算
                    int maxLockNodeIndex = listNode.FindIndex(d => {
                        switch (d.data.nodeType) {
                            case CardStoryListNodeController.NodeType.Normal:
                                return d.data.story [0].isStoryNew && !d.data.story [0].isStoryLock;
                            case CardStoryListNodeController.NodeType.Awakening:
                                return (d.data.story [0].isStoryNew && !d.data.story [0].isStoryLock) || (d.data.story [1].isStoryNew && !d.data.story [1].isStoryLock);
                            default:
                                return false;
                        }
                    });

                    // FindIndex gives -1 when nothing matches; raising it to 0 makes the margin 0,
                    // and the computed position 1, the top of the list.
                    maxLockNodeIndex = Math.Max(maxLockNodeIndex, 0);

                    // Height above the target node: the heights of all earlier nodes plus one
                    // spacing each. Continuing the example, target index 2 gives 200 + 20 = 220.
                    float nodeMarginHeight = listNode.Take(maxLockNodeIndex).Sum(d => d.nodeHeight);
                    nodeMarginHeight += verticalLayoutGroupCardStoryList.spacing * (maxLockNodeIndex);

                    // Content shorter than the viewport has nothing to scroll, so the 2f marker is
                    // kept.
                    if (scrollHeight < 0)
                    {
                        parentController.RestoreCardStoryListPosition = 2f;
                    }
                    else
                    {
                        // ScrollRect's vertical position runs from 1 at the top to 0 at the
                        // bottom, hence one minus the fraction. Continuing the example, 1 -
                        // 220/240 is about 0.083, which scrolls 220 down and puts node 2's top at
                        // the viewport top.
                        parentController.RestoreCardStoryListPosition = Mathf.Clamp01(1f - (nodeMarginHeight /scrollHeight));
                    }

                }

                // Whether the position was computed or saved, request that it be applied, and
                // clear the request so this block does not run again.
                parentController.IsForceSetCardStoryListPosition = true;
                parentController.IsRequestCardStoryList = false;
            }


            // 制御
            if (parentController.IsForceSetCardStoryListPosition)
            {
                // The position is applied only once the content is taller than one node prefab,
                // meaning the layout has grown. Until then the flag stays set and this is retried
                // every frame. After applying, the stored value returns to 2f.
                RectTransform contentTransform     = verticalLayoutGroupCardStoryList.transform as RectTransform;
                RectTransform nodeTransform        = prefabCardStoryListNode.transform as RectTransform;
                if (contentTransform.sizeDelta.y > nodeTransform.sizeDelta.y)
                {
                    scrollRectCardStoryList.verticalNormalizedPosition = parentController.RestoreCardStoryListPosition;
                    parentController.IsForceSetCardStoryListPosition = false;
                    parentController.RestoreCardStoryListPosition = 2f;
                }
            }
        }

        //--------------------------------------------------------
        // メソッド
        //--------------------------------------------------------
        
        /// <summary>
        /// アクティブ設定.
        /// </summary>
        public void Enable(MemberStoryController parent, bool isEnable, TabType tabType)
        {
            // The parent is stored on every call, including disables, because the state callbacks
            // read it.
            parentController = parent;

            objectBase.SetActive(isEnable);

            if (isEnable)
            {
                // Only a different tab is rebuilt; currentTabType itself is updated later, by the
                // enter callback, not here.
                if (tabType != currentTabType)
                {
                    var dispMemberList = AlbumSceneManager.Instance.GetMemberListData();  //親クラスのデータを参照する。

                    // The cast works because TabType values match the registered state IDs.
                    tabState.SetNext((int) tabType);

                    tabSwicher.Change(  (int) tabType, true);
                    listSwicher.Change( (int) tabType, true);
                    tab.ChangeAt(ConvertTabIndexToTabType(tabType)); // 表示タブに合わせて移動する
                    // The member story badge shows when any member story entry has isNewBadge; the
                    // other three badges are always hidden here.
                    objectTabMemberStoryNewBadge.SetActive(dispMemberList.memberStoryList.Any(d => d.isNewBadge));
                    objectTabCardStoryNewBadge.SetActive(false);
                    objectTabPhotoListNewBadge.SetActive(false);
                    objectTabVoiceListNewBadge.SetActive(false);
                }
            }
            else
            {
                //メンバーストーリーだったら毎回リセットする
                if (!isChangeFromTab && currentTabType != TabType.CardStory) {
                    
                    // A plain disable, one not right after a tab switch and not on a card story,
                    // clears pending and loaded async data under 40101, forgets the current tab
                    // and exits the state machine. The next Enable therefore rebuilds even the
                    // same tab.
                    AsyncLoading.AsyncLoadingManager.Instance.ClearRequest(40101);
                    AsyncLoading.AsyncLoadingManager.Instance.ClearLoadedData(40101);

                    currentTabType = TabType.None;
                    tabState.Exit();
                }
            }

            // Cleared on every call, so the flag only covers the single Enable call that follows a
            // switch.
            isChangeFromTab = false;
        }

        /// <summary>
        /// カードストーリーに強制切り替え.
        /// </summary>
        public void ChangeTabCardStory (long masterCardID)
        {
            // Looks up the tapped card for the member shown by the parent.
            var targetData = AlbumSceneManager.Instance.DBMember.GetMemeberCardData (parentController.DispMemberListData.masterMemberID, masterCardID);
            
            // Only a card with isGet opens its story, with system sound 0; any other card only
            // plays system sound 4.
            if (targetData.isGet)
            {
                // Marks the switch so that an Enable(false) arriving next keeps the state.
                // DispCardStoryMasterCardID is what EnableCardStory reads to know which card to
                // show.
                isChangeFromTab = true;
                tabState.SetNext(3);
                
                parentController.DispCardStoryMasterCardID = masterCardID;
                AlbumSceneManager.Instance.ChangeStateMemberStoryTabCardStory();
                Sound.Instance.Play(new Sound.PlayInfoSystemSe (0, false), false) ;
            }
            else
            {
                Sound.Instance.Play (new Sound.PlayInfoSystemSe (4, false), false);
            }
        }
        /// <summary>
        /// These forward to the button's onClick, so they follow the same guard and state change as
        /// a tap.
        /// </summary>
        public void OnClickMemberTab()
        {
            buttonTabMemberStory.onClick.Invoke();
        }
        public void OnClickCardTab()
        {
            buttonTabCardStory.onClick.Invoke();
        }
        public void OnClickPhotoTab()
        {
            buttonTabPhotoList.onClick.Invoke();
        }
        public void OnClickVoiceTab()
        {
            buttonTabVoiceList.onClick.Invoke();
        }

        /// <summary>
        /// Maps a tab type to a UITab position. For example, Card and CardStory both give 1, and
        /// None or any unknown value gives 0.
        /// </summary>
        int ConvertTabIndexToTabType(TabType type)
        {
            switch (type)
            {
                case TabType.MemberStory:
                    return 0;

                case TabType.Card:
                case TabType.CardStory:
                    return 1;

                case TabType.PhotoList:
                    return 2;

                case TabType.VoiceList:
                    return 3;

                default:
                    return 0;
            }
        }

        //カード一覧タブ用
        private void EnableCard(bool isEnable, int beforeState, int nextState)
        {
            // The enter branch builds the list only when the card list is not already shown; the
            // exit branch saves its state and releases it.
            if (isEnable)
            {
                if (currentTabType != TabType.Card)
                {
                    objectCardStory.SetActive(true);

                    tabSwicher.Change( 2, true);
                    listSwicher.Change(2, true);

                    AlbumSceneManager.Instance.ChangeStateMemberStoryTabCardList();

                    //スクロールリストに渡すためにリスト化する
                    cardList = new List<MemberCardData>(parentController.DispMemberListData.memberCardList.Where(d => d.cardStoryList.Count > 0).ToList());
                    // The list holds only cards with at least one card story, and tapping one goes
                    // to OnClickCallBack.
                    controllerScrollListCardList.OnClickCallBack = OnClickCallBack;

                    controllerScrollListCardList.SetTextureMaker(AlbumSceneManager.Instance.GetTextureMaker());
                    controllerScrollListCardList.Active(cardList);
                    // Returns to the scroll position saved when this tab was last left.
                    controllerScrollListCardList.MoveToTargetPosition(parentController.RestoreCardListPosition, 0f);

                    // Reset to 2f so the next card story opens at a computed position rather than
                    // one saved for a different card.
                    parentController.RestoreCardStoryListPosition = 2f;

                    currentTabType = TabType.Card;
                }
            }
            else
            {
                // Runs only if the list was built: its scroll position is saved on the parent
                // before the list is deactivated and dropped.
                if (cardList != null)
                {
                    parentController.RestoreCardListPosition = controllerScrollListCardList.GetContentPosition();
                    controllerScrollListCardList.Deacitve();
                    cardList.Clear();
                    cardList = null;
                }
                // objectCardStory is shared by the card list and card story tabs and is hidden in
                // either case.
                objectCardStory.SetActive(false);
            }
        }

        /// <summary>
        /// A thumbnail tap opens that card's story list through the same path as the public
        /// ChangeTabCardStory.
        /// </summary>
        private void OnClickCallBack(CardThumbnailBaseController controller)
        {
            ChangeTabCardStory(controller.MasterCard.id);
        }

        //カードストーリータブ用
        private void EnableCardStory(bool isEnable, int beforeState, int nextState)
        {
            // Enter builds one node per card story of the chosen card; exit destroys them. Both
            // depend on listNode and cardThumbnail being created and released together.
            if (isEnable)
            {
                if (currentTabType != TabType.CardStory)
                {
                    objectCardStory.SetActive(true);

                    tabSwicher.Change( 3, true);
                    listSwicher.Change(3, true);

                    AlbumSceneManager.Instance.ChangeStateMemberStoryTabCardStory();

                    // 画面情報を取得
                    Quanonia.Card masterCard = MasterUtil.GetCardMaster(parentController.DispCardStoryMasterCardID);

                    // リソース読み込み
                    cardThumbnail =  AlbumUtil.CreateCardThumbnail(parentController.DispCardStoryMasterCardID, AlbumSceneManager.Instance);
                    // A new thumbnail is made on each open and placed under the icon base with its
                    // local layout kept (worldPositionStays false).
                    cardThumbnail.transform.SetParent(objectThumbnailIconBase.transform, false);

                    textCardName.text = masterCard.name;
                    
                    // The thumbnail here only shows the card; its button is turned off so it
                    // cannot be tapped.
                    cardThumbnail.EnableButton(false);

                    //カードストーリーの条件をまとめる
                    var dispMemberList = parentController.DispMemberListData;
                    // The first card in the displayed member's list whose masterCardID matches the
                    // chosen card.
                    var targetCardStoryList = dispMemberList.memberCardList.FirstOrDefault(d => d.masterCardID == parentController.DispCardStoryMasterCardID);

                    listNode = new List<CardStoryNode>();

                    // Each entry becomes one node; nodeType decides how many stories it shows and
                    // which setup call it gets.
                    foreach (var cardStoryData in targetCardStoryList.cardStoryList)
                    {
                        var node

                        = new CardStoryNode();

                       node.data = cardStoryData;

                       // Each node is a new prefab copy under the list content, owned by listNode
                       // until the exit branch destroys it.
                       node.instance = GameObject.Instantiate(prefabCardStoryListNode) as GameObject;
                        node.controller = node.instance.GetComponent<CardStoryListNodeController>();
                        node.instance.SetActive(true);
                        node.instance.transform.SetParent(objectCardStoryListContent.transform, false);

                        switch (node.data.nodeType)
                        {
                            case CardStoryListNodeController.NodeType.Normal:
                                
                                // A Normal node shows story[0]. A locked story shows HiddenSecret
                                // text instead of its title. Its callback saves the scroll
                                // position before PlayStory, so on return LateUpdateCardStory
                                // restores it instead of computing a new one.
                                var story1 = node.data.story[0];

                                var masterStory1         = MasterUtil.GetStory(story1.masterStoryID);
                                string name1             = ParameterTextUtil.CardStoryCondition(masterStory1);
                                string storyName1        = story1.isStoryLock ? ParameterTextUtil.HiddenSecret() : masterStory1.title;

                                node.controller.SetupNormal(
                                    name1,
                                    storyName1,
                                    story1.mediaType, 
                                    story1.isStoryLock,
                                    story1.isStoryNew,
                                    transition =>
                                    {
                                        // 再生終わったら戻った時にスクロール位置をキープしておく
                                        parentController.RestoreCardStoryListPosition = scrollRectCardStoryList.verticalNormalizedPosition;
                                        AlbumSceneManager.Instance.PlayStory(story1.masterStoryID, AlbumSceneManager.Instance.GetMemberAnimationController(node.controller.GetTransformNormalButton())               );   
                                    });
                                break;

                            case CardStoryListNodeController.NodeType.Branch:

                                // Branch nodes are set up without any story data.
                                node.controller.SetupBranchNode(); 
                                break;
                            case CardStoryListNodeController.NodeType.Awakening:

                                // An Awakening node shows story[0] and story[1], each with its own
                                // text, button and play callback.
                                var story1Two         = node.data.story [0];
                                var story2          = node.data.story [1];

                                var masterStory1Two = MasterUtil.GetStory(story1Two.masterStoryID);
                                var name1Two        = ParameterTextUtil.CardStoryCondition (masterStory1Two);
                                var storyName1Two   = story1Two.isStoryLock ? ParameterTextUtil.HiddenSecret () : masterStory1Two.title;

                                var masterStory2    = MasterUtil.GetStory (story2.masterStoryID);
                                var name2           = ParameterTextUtil.CardStoryCondition (masterStory2);
                                var storyName2      = story2.isStoryLock ? ParameterTextUtil.HiddenSecret () : masterStory2.title;

                                node.controller.SetupAwakening(
                                    name1Two,
                                    storyName1Two,
                                    story1Two.mediaType,
                                    story1Two.isStoryLock,
                                    story1Two.isStoryNew,
                                    transition =>
                                    {
                                        // 再生終わったら戻った時にスクロール位置をキープしておく
                                        parentController.RestoreCardStoryListPosition = scrollRectCardStoryList.verticalNormalizedPosition;
                                        AlbumSceneManager.Instance.PlayStory(story1Two.masterStoryID, AlbumSceneManager.Instance.GetMemberAnimationController(node.controller.GetTransformKiramekiButton()));
                                    },
                                    name2,
                                    storyName2,
                                    story2.mediaType,
                                    story2.isStoryLock,
                                    story2.isStoryNew,
                                    transition =>
                                    {
                                        // 再生終わったら戻った時にスクロール位置をキープしておく
                                        parentController.RestoreCardStoryListPosition = scrollRectCardStoryList.verticalNormalizedPosition;
                                        AlbumSceneManager.Instance.PlayStory(story2.masterStoryID, AlbumSceneManager.Instance.GetMemberAnimationController(node.controller.GetTransformTokimekiButton()));
                                    });
                                break;
                        }

                        // The height is cached for the scroll computation. Setting the request
                        // flag inside the loop means it is set only if at least one node was
                        // built.
                        node.nodeHeight = node.controller.GetNodeHeight();
                        parentController.IsRequestCardStoryList = true;
                        listNode.Add(node);
                    }

                    //最後のノードだったら末尾のバーを非表示にする
                    CardStoryNode lastNode = listNode.Count > 0 ? listNode.Last() : null;
                    // Only a Normal last node has its trailing vertical line hidden; other types
                    // are left as built.
                    if (lastNode != null && lastNode.data.nodeType == CardStoryListNodeController.NodeType.Normal)
                    {
                        lastNode.controller.EnableNormalNodeVerticalLine(false);
                    }

                    currentTabType = TabType.CardStory;
                }
            }
            else if (listNode != null)
            {
                // Each node instance is hidden, detached and destroyed, and its references are
                // cleared.
                foreach (var node in listNode) {
                    node.instance.SetActive(false);
                    node.instance.transform.SetParent(null, false);
                    Destroy(node.instance);
                    node.instance   = null;
                    node.controller = null;
                }
                listNode.Clear();
                listNode = null;

                // The thumbnail is created on every enter alongside listNode, so it is released
                // here in the same branch.
                cardThumbnail.Release();
                cardThumbnail = null;

                objectCardStory.SetActive(false);
                textCardName.text = string.Empty;
            }
        }
        
        //みんなのチャンネル用
        private void EnableMemberStory(bool isEnable, int beforeState, int nextState)
        {
            if (isEnable)
            {
                // Enter copies the member story list from the scene manager into the scroll list;
                // exit saves the position and terminates the list.
                if (currentTabType != TabType.MemberStory)
                {
                    tabSwicher.   Change(1, true);
                    listSwicher.Change(1, true);

                    AlbumSceneManager.Instance.ChangeStateMemberStoryTabMemberStory();

                    //スクロールリストに渡すためにリスト化する
                    memberStoryList = new List<MemberStoryData>(AlbumSceneManager.Instance.GetMemberListData().memberStoryList);

                    //リストコントローラーに渡すデータを登録させる
                    controllerMemberStoryList.Initialize(null);

                    // The scroll list receives a copy of the scene manager's list, so later
                    // changes to that list do not alter this one.
                    controllerMemberStoryList.UpdateList(memberStoryList);

                    // On the first opening, the list jumps to the story given by
                    // DisquanoNiaStoryID, or to the first new-badge entry when that ID is 0. A miss
                    // falls back to index 0.
                    if (parentController.IsFirstTimeMemberStoryList)
                    {
                        int nentry = memberStoryList.FindIndex(d => {
                            if (AlbumSceneManager.Instance.DisquanoNiaStoryID == 0)
                            {
                                return d.isNewBadge;
                            }
                            else
                            {
                                return AlbumSceneManager.Instance.DisquanoNiaStoryID == d.masterStoryID;
                            }
                        });
                        nentry = Math.Max(nentry, 0);
                        controllerMemberStoryList.MoveToIndexPosition(nentry, 0.0f, false);
                        parentController.IsFirstTimeMemberStoryList = false;
                        // The ID is consumed here, and the first-time flag is cleared, so later
                        // opens restore the saved position instead.
                        AlbumSceneManager.Instance.DisquanoNiaStoryID = 0;
                    }
                    else
                    {
                        // On later opens, the position saved by the exit branch is applied.
                        controllerMemberStoryList.MoveToTargetPosition(parentController.RestoreMemberStoryListPosition, 0f);
                    }

                    currentTabType = TabType.MemberStory;
                }
            }
            else if (memberStoryList != null)
            {

                // Runs only when the list is built, saving where the user left it before
                // terminating.
                parentController.RestoreMemberStoryListPosition = controllerMemberStoryList.GetContentPosition();
                controllerMemberStoryList.Terminate();
                memberStoryList = null;
            }
        }

        //フォト一覧用
        private void EnablePhoto(bool isEnable, int beforeState, int nextState)
        {
            // Unlike the card tab, the photo list gets the full member card list without
            // filtering.
            if (isEnable)
            {
                if (currentTabType != TabType.PhotoList)
                {
                    tabSwicher.Change(4, true);
                    listSwicher.Change(4, true);

                    AlbumSceneManager.Instance.ChangeStateMemberStoryTabPhotoList();

                    //スクロールリストに渡すためにリスト化する
                    photoMemberCardList = new List<MemberCardData>(AlbumSceneManager.Instance.GetMemberListData().memberCardList);

                    controllerPhotoList.Initialize(null);
                    controllerPhotoList.UpdateList(photoMemberCardList);
                    controllerPhotoList.MoveToTargetPosition(parentController.RestorePhotoListPosition, 0f);

                    currentTabType = TabType.PhotoList;
                }
            }
            else if (photoMemberCardList != null)
            {
                // Leaving the photo tab also clears pending and loaded async data under 40104
                // before the list is terminated.
                AsyncLoading.AsyncLoadingManager.Instance.ClearRequest(40104);
                AsyncLoading.AsyncLoadingManager.Instance.ClearLoadedData(40104);

                parentController.RestorePhotoListPosition = controllerPhotoList.GetContentPosition();
                controllerPhotoList.Terminate();
                photoMemberCardList = null;
            }
        }

        //ボイス一覧用
        private void EnableVoice(bool isEnable, int beforeState, int nextState)
        {
            // Same pattern as the photo list, using the full member card list, but without an
            // async data clear on exit.
            if (isEnable)
            {
                if (currentTabType != TabType.VoiceList)
                {
                    tabSwicher.Change(5, true);
                    listSwicher.Change(5, true);

                    AlbumSceneManager.Instance.ChangeStateMemberStoryTabVoiceList();

                    voiceMemberCardList =
                        new List<MemberCardData>(AlbumSceneManager.Instance.GetMemberListData().
                            memberCardList); //スクロールリストに渡すためにリスト化する

                    controllerVoiceList.Initialize(null);
                    controllerVoiceList.UpdateList(voiceMemberCardList);
                    controllerVoiceList.MoveToTargetPosition(parentController.RestoreVoiceListPosition, 0f);

                    currentTabType = TabType.VoiceList;
                }
            }
            else if (voiceMemberCardList != null)
            {
                // Saves the scroll position on the parent before terminating, so the next open
                // returns to it.
                parentController.RestoreVoiceListPosition = controllerVoiceList.GetContentPosition();
                controllerVoiceList.Terminate();
                voiceMemberCardList = null;
            }
        }

    }
}
