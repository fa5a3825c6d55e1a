/*
 * Shows the user's challenges in tabbed lists (daily, total, limited-day) and lets finished ones
 * be claimed. Show requests the full list from ChallengeService, then Set joins each server entry
 * with its master row as a UserChallenge. Set also sorts each list, fills the per-tab badges and
 * enables or disables the tabs. Tab changes save the scroll position of the tab being left and
 * restore the one for the tab being entered. Tapping a done node posts a receive request and
 * rebuilds every list afterwards. Clear resets all of this when the close animation ends.
 */
using Assets.Scripts.Application.Bonus;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using I2.Loc;
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    /// <summary>
    /// Joins one server-side challenge record with its master row, and keeps id, priority and
    /// status at the top level so lists can be sorted by them.
    /// </summary>
    public class UserChallenge
    {
        public long id;
        public long priority;
        public long status;
        public Quanonia.Challenge challengeMst;
        public Pmisc.Challenge challengeUser;

        public UserChallenge(Pmisc.Challenge misc, Quanonia.Challenge mst)
        {
            challengeUser = misc;
            challengeMst = mst;
            id = mst.id;
            priority = mst.priority;
            status = misc.status;
        }

        public bool IsDone()
        {
            return
                challengeUser.status == (long)ChallengeService.Status.Done;
        }

        public string GetName()
        {
            return string.Format(challengeMst.name, GetTargetValue());
        }

        public long GetTargetValue()
        {
            // A done challenge reports the target of the step it has just finished, so one is
            // taken off the step. The result is clamped so it is never below 0.
            var step = IsDone() ? challengeUser.step - 1 : challengeUser.step;
            if (step < 0)
            {
                step = 0;
            }
            // Worked example: start_value 10, step_value 5 and step 2 give a target of 10 + 2*5 =
            // 20. A done challenge at step 3 also gives 20. A master row with end_value 0, or of
            // the Common type, always gives 1.
            return challengeMst.end_value == 0 ||
                   challengeMst.target_type == (long)MasterUtil.ChallengeType.Common
                ? 1
                : challengeMst.start_value + step * challengeMst.step_value;
        }
    }

    public class HomeChallengeDialog : HomeDialogBase
    {
        [SerializeField] private UITab tab;
        [SerializeField] private List<BadgeController> badgeList;
        /// <summary>
        /// The numeric values are used as tab indexes and as badgeList indexes, so their order must
        /// match the tab and badge layout.
        /// </summary>
        public enum Category
        {
            Daily = 0,
            Total = 1,
            Limitday = 2,
            Beginner = 3,
        }

        /// <summary>
        /// Holds the display list for each category, rebuilt by Set and emptied by Clear.
        /// </summary>
        private readonly Dictionary<Category, List<UserChallenge>> challengeList 
            = new Dictionary<Category, List<UserChallenge>>();
        /// <summary>
        /// Only these three categories are filled, badged or reset. Beginner is left out of every
        /// loop.
        /// </summary>
        private readonly List<Category> categoryList = new List<Category>()
        {
            Category.Daily,
            Category.Total,
            Category.Limitday,
        };

        [SerializeField] private ScrollListController scrollListController;
        [SerializeField] private GameObject emptyListTextObj;
        [SerializeField] private UIButton lockedLimitdayTabButton;

        /// <summary>
        /// Holds the scroll position saved for each tab. Set and Clear reset every entry to zero.
        /// </summary>
        private readonly Dictionary<Category, Vector2> tabHistory = new Dictionary<Category, Vector2>();
        private bool isBlock;
        /// <summary>
        /// Holds the tab shown before the latest change. It starts as Daily (0), which matches the
        /// tab that Clear selects.
        /// </summary>
        private Category lastTabIndex;

        #region Unity

        private void Awake()
        {
            RewardIconController.InitializeOnAwake(this);

            tab.OnTabChangedObservable.Subscribe(
                i =>
                {
                    // The position is saved under the old tab before lastTabIndex moves on.
                    // Swapping these steps would store the position under the new tab.
                    tabHistory[lastTabIndex] = scrollListController.GetContentPosition();
                    UpdateList((Category)i);
                    lastTabIndex = (Category)i;
                    Singleton<Sound>.Instance.PlayInBuildSE(0);
                });
            for (int i = 0; i < badgeList.Count; i++)
            {
                badgeList[i].Initialize();
            }
            this.scrollListController.Initialize(null);
            this.scrollListController.onSelectNode = OnSelectNode;
            this.emptyListTextObj.SetActive(false);
            lockedLimitdayTabButton.AddOnClick(ShowLockedLimitdayDialog);
        }

        public override void Show()
        {
            base.Show();
            lockedLimitdayTabButton.gameObject.SetActive(UserService.IsLimitdayChallengeLocked());

            // Nothing is done per item. All the work runs in the completion callback, once the
            // request has finished.
            ChallengeService.RequestGetListAll().ToObservable()
                .Subscribe(_ => { },
                    () =>
                    {
                        // With no list from the server, the dialog is left as it is and only an
                        // error is logged.
                        if (ChallengeService.ChallengeListAll == null)
                        {
                            Debug.LogError("api response error.");
                            return;
                        }

                        Set();

                        // おしらせ対象のデータがなか場合は、一般デイリーを表示
                        foreach (var challenge in challengeList)
                        {
                            // The first category that has a claimable challenge is opened. Because
                            // of the return, the current tab's list is not loaded a second time.
                            if (challenge.Value.Any(c => c.IsDone()))
                            {
                                tab.ChangeAt((int)challenge.Key);
                                UpdateList(challenge.Key);
                                return;
                            }
                        }
                        //それ以外は一般デイリー
                        UpdateList((Category)tab.TabIndex);
                    })
                .AddTo(this);
        }

        /// <summary>
        /// While the list is still missing when the open animation finishes, a connecting mask is
        /// shown.
        /// </summary>
        public override void StartAnimationCallBack()
        {
            base.StartAnimationCallBack();
            if (ChallengeService.ChallengeListAll == null)
            {
                ObjectScreenMask.LoadingObjectOn(ScreenMask.Connecting);
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Set must run before UpdateList or SetBadge, because both index challengeList by category
        /// and rely on these entries existing.
        /// </summary>
        private void Set()
        {
            // 初期化
            foreach (var c in categoryList)
            {
                challengeList[c] = new List<UserChallenge>();
                tabHistory[c] = Vector2.zero;
            }

            // 表示するリストを整形
            foreach (var cat in new Dictionary<Category, List<Pmisc.Challenge>>
            {
                [HomeChallengeDialog.Category.Total] = ChallengeService.ChallengeListAll.total_list.list,
                [HomeChallengeDialog.Category.Daily] = ChallengeService.ChallengeListAll.daily_list.list,
                [HomeChallengeDialog.Category.Limitday] = ChallengeService.ChallengeListAll.limit_list.list
            })
            {
                // A locked limited-day tab is disabled and keeps the empty list from the reset
                // loop above, so no list is built for it.
                if (cat.Key == HomeChallengeDialog.Category.Limitday && UserService.IsLimitdayChallengeLocked())
                {
                    tab.ChangeButtonInteractableAt((int)cat.Key, false);
                    continue;
                }
                List<UserChallenge> printChallenges = new List<UserChallenge>();
                foreach (var misc in cat.Value)
                {
                    // 対応するマスタの取得
                    var mst = MasterCacher.Instance.GetMaster<Quanonia.Challenge>().Find(c => c.id == misc.challenge_id);
                    // Server entries with no matching master row are skipped, and an error is
                    // logged.
                    if (mst == null)
                    {
                        Debug.LogErrorFormat("{0} is not in Master", misc.challenge_id);
                        continue;
                    }

                    // 表示しない場合
                    if (misc.status == ((long)ChallengeService.Status.Receive))
                    {
                        continue;
                    }

                    // ユーザーデータとマスタをユニファイする
                    var userChallenge = new UserChallenge(misc, mst);

                    // 表示対象に追加
                    printChallenges.Add(userChallenge);
                }

                // 表示対象をソート
                challengeList[cat.Key] = printChallenges
                    .OrderByDescending(c => c.status)
                    .ThenBy(c => c.priority)
                    .ThenBy(c => c.id)
                    .ToList();
                // The tab is enabled from the raw server list count. That count includes received
                // entries and entries without a master row, so an enabled tab can still show an
                // empty list.
                tab.ChangeButtonInteractableAt((int)cat.Key, cat.Value.Count > 0);
            }

            SetBadge();
        }

        private void SetBadge()
        {
            foreach (var c in categoryList)
            {
                // badgeList is indexed by the category value, so it needs an entry for each of
                // indexes 0 to 2. Each badge shows the number of done challenges in its category.
                badgeList[(int)c].Initialize(challengeList[c].Count(x => x.IsDone()));
            }
        }

        private void UpdateList(Category index)
        {
            // The saved scroll position is applied after the list is replaced, so it refers to the
            // new content.
            scrollListController.UpdateList(challengeList[index]);
            scrollListController.MoveToTargetPosition(tabHistory[index]);
            // Only the daily tab shows the empty-list text.
            this.emptyListTextObj.SetActive(
                index == Category.Daily && challengeList[index].Count == 0);
        }

        private void OnSelectNode(int index, object data, ScrollListNode node)
        {
            // isBlock drops further taps while a receive request is in flight. It is cleared when
            // the node is not done, or when the response arrives.
            if (isBlock) return;
            isBlock = true;

            var userChallenge = data as UserChallenge;
            if (!userChallenge.IsDone())
            {
                isBlock = false;
                return;
            }

            // Posts the receive request for this challenge id while the connecting masks are
            // shown.
            ChallengeService.RequestPostReceive(
                    userChallenge.id.ToString(),
                    InteractableMask.Connecting,
                    ScreenMask.Connecting
                ).ToObservable()
                .Subscribe(
                    _ =>
                    {
                        var response = ChallengeService.Response;
                        isBlock = false;

                        // A missing response ends here, so the lists are not rebuilt.
                        if (response == null)
                        {
                            return;
                        }
	                    	
						// 受取数が0の場合、上限表示
						if (response.receive_cnt== 0)
	                    	{
							// The server accepted nothing, so an OK dialog shows the receive limit
							// and the back key is routed to that dialog. The lists are still
							// rebuilt below.
							var limitDialog = DialogManager.CreateOkDialog ("Home/LabelChallenge",
							                 "Dialog/LabelPresentCanNotReceiveLimit", "Dialog/LabelOkButton", null,
							                 true, InteractableMask.Default);
									
							BackKeyEvent.AsInterface().RedirectTo(limitDialog).AddTo (this);
						}
						

                        // The current tab is read before Set, so the refreshed list is the one for
                        // the tab the user is on.
                        var currentCat = (Category)tab.TabIndex;
                        Set();
                        scrollListController.RefreshWithList(challengeList[currentCat]);
                        this.emptyListTextObj.SetActive(
                            currentCat == Category.Daily && challengeList[currentCat].Count == 0);
                    })
                .AddTo(this);
        }

        private void OnDestory()
        {
            Clear();
        }

        /// <summary>
        /// Clear runs before the base callback, which hides the dialog.
        /// </summary>
        public override void EndAnimationCallBack()
        {
            Clear();
            base.EndAnimationCallBack();
        }

        /// <summary>
        /// Resets badges, scroll content, lists and scroll history, and goes back to tab 0, so the
        /// next Show starts fresh.
        /// </summary>
        private void Clear()
        {
            for (int i = 0; i < badgeList.Count; i++)
            {
                badgeList[i].Initialize();
            }
            scrollListController.RemoveAll();
            scrollListController.ResetContentList();
            foreach (var c in categoryList)
            {
                challengeList[c] = new List<UserChallenge>();
                tabHistory[c] = Vector2.zero;
            }
            tab.ChangeAt(0);
            this.emptyListTextObj.SetActive(false);
        }

        private void ShowLockedLimitdayDialog()
        {
            var dialog = DialogManager.CreateUnlockDialog("Dialog/LabelUnlockLevelNotReachedDescriptionFormat",
                "Dialog/LabelOkButton", null, true);
            // The unlock level comes from the constant table, with 0 if it is missing, and is put
            // into the dialog's description.
            var level = MasterUtil.GetConstantValue(ConstantKeyString.unlock_level_challenge_limited, 0L);
            dialog.AddTextAreaDetailInfo(level.ToString());
            BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
        }


        #endregion
    }
}
