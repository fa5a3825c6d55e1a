/*
 * Keeps presents grouped by category, with each tab showing one category in a scroll list, plus
 * per-category badges and remembered scroll positions. Set rebuilds the groups from
 * PresentBoxService.PresentList, sorted by expiry, and drops presents that are not in session;
 * UpdateList then pushes one group to the scroll list and buttons. Receiving, by tapping one node
 * or the receive-all button, posts ids to the service and, when the receive count is positive,
 * rebuilds and redraws the visible tab. The isBlock flag is shared by every request path so that
 * one receive or refetch runs at a time.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using I2.Loc;
using Pmisc;
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    public class HomePresentListController : ControllerBase
    {
        [SerializeField]
        private UITab tab;
        [SerializeField]
        private List<BadgeController> badgeList;
        [SerializeField]
        private ScrollListController scrollListController;
        [SerializeField]
        private Button ReceiveAllButton;
        [SerializeField]
        private GameObject ReceiveAllDisableButton;
        [SerializeField]
        private GameObject emptyListTextObj;

        /// <summary>
        /// Maps each category to its in-session presents; Set fills it and Clear resets it to empty
        /// lists.
        /// </summary>
        Dictionary<PresentBoxService.Category, List<Present>> presentList = new Dictionary<PresentBoxService.Category, List<Present>>();
        /// <summary>
        /// Fixed category order. SetBadge pairs badgeList[i] with categoryList[i], so badgeList
        /// must not hold more entries than this list.
        /// </summary>
        List<PresentBoxService.Category> categoryList = new List<PresentBoxService.Category> {
                PresentBoxService.Category.Card,
                PresentBoxService.Category.Material,
                PresentBoxService.Category.Item,
                PresentBoxService.Category.AP
        };
        /// <summary>
        /// Scroll position per category, saved when leaving a tab and restored by UpdateList; Set
        /// and Clear reset it to zero.
        /// </summary>
        Dictionary<PresentBoxService.Category, Vector2> tabHistory = new Dictionary<PresentBoxService.Category, Vector2>();
        /// <summary>
        /// Set while a receive or refetch is in progress; the receive and refetch entry points
        /// return early while it is set.
        /// </summary>
        private bool isBlock;
        private PresentBoxService.Category lastTabIndex;

        /// <summary>
        /// Caps the ids sent in one receive-all request: with 150 presents in a tab, only the first
        /// 100 in list order are requested.
        /// </summary>
        private const int MaxReceivePresentCount = 100;    // 1度にタップできるプレゼントの回数

        private void Awake()
        {
            tab.OnTabChangedObservable.Subscribe((i) =>
            {
                // Saves the outgoing tab's scroll position before showing the new tab's list. The
                // tab index is cast directly to a category, so tab order must match the enum
                // values.
                tabHistory[lastTabIndex] = scrollListController.GetContentPosition();
                UpdateList((PresentBoxService.Category)i);
                lastTabIndex = (PresentBoxService.Category)i;
                Sound.Instance.PlayInBuildSE(SoundInBuildList.SeNoCord);
            });
            for (var i = 0; i < badgeList.Count; ++i)
            {
                badgeList[i].Initialize(0);
            }
            scrollListController.Initialize(null);
            scrollListController.onSelectNode = OnSelectNode;
            emptyListTextObj.SetActive(false);
            ReceiveAllButton.OnClickAsObservable().Subscribe(_ => RecevieAllPresent());
        }

        public void Show()
        {
            Set();
            // Selects the first category in the dictionary's enumeration that has presents; if all
            // are empty, it shows the currently selected tab instead.
            foreach (var pl in presentList)
            {
                if (pl.Value.Count > 0)
                {
                    tab.ChangeAt((int)pl.Key);
                    UpdateList(pl.Key);
                    return;
                }
            }
            UpdateList((PresentBoxService.Category)tab.TabIndex);
        }

        public void Clear()
        {
            for (var i = 0; i < badgeList.Count; ++i)
            {
                badgeList[i].Initialize(0);
            }
            scrollListController.RemoveAll();
            scrollListController.ResetContentList();
            foreach (var category in categoryList)
            {
                // Resets all groups and scroll positions, so a later open starts from empty lists
                // on the first tab.
                presentList[category] = new List<Present>();
                tabHistory[category] = Vector2.zero;
            }
            tab.ChangeAt(0);
            emptyListTextObj.SetActive(false);
        }

        private void Set()
        {
            foreach(PresentBoxService.Category category in categoryList)
            {
                presentList[category] = new List<Present>();
                tabHistory[category] = Vector2.zero;
            }
            // Sorting by expire_date puts the soonest-expiring presents first, which also decides
            // which ones a capped receive-all takes.
            var list = PresentBoxService.PresentList.OrderBy(p => p.expire_date);
            foreach (var p in list)
            {
                if (!PresentBoxService.IsInSession(p))
                {
                    continue;
                }
                presentList[PresentBoxService.GetPresentCategory(p)].Add(p);
            }
            SetBadge();
        }

        public void UpdateListFromStoredData()
        {
            if (isBlock)
            {
                return;
            }

            // Refetches only when the local total differs from the count in
            // UserService.StoredData: 12 held locally against 13 stored triggers a server fetch,
            // while equal counts do nothing.
            var presentCount = presentList.Sum(obj => obj.Value.Count);
            if (presentCount == (int)UserService.StoredData.present_count)
            {
                return;
            }
            // Stays set until UpdateListFromServer's completion clears it.
            isBlock = true;
            UpdateListFromServer();
        }

        private void UpdateList(PresentBoxService.Category index)
        {
            scrollListController.UpdateList(presentList[index]);
            UpdateReceiveAllButton(index);
            emptyListTextObj.SetActive(presentList[index].Count == 0);
            // Restores the scroll position saved for this category, which is zero after Set or
            // Clear.
            scrollListController.MoveToTargetPosition(tabHistory[index], 0f);
        }
        
        private void UpdateReceiveAllButton(PresentBoxService.Category index)
        {
            ReceiveAllButton.gameObject.SetActive(presentList[index].Count > 0);
            ReceiveAllDisableButton.SetActive(presentList[index].Count == 0);
        }

        private void SetBadge()
        {
            for(var i = 0; i < badgeList.Count; ++i)
            {
                badgeList[i].Initialize(presentList[categoryList[i]].Count);
            }
        }

        public void RecevieAllPresent()
        {
            if (isBlock)
            {
                return;
            }
            isBlock = true;
            Sound.Instance.Play(new Sound.PlayInfoSystemSe(SoundInBuildList.SeConfirm));

            // プレゼント数用意
            var pids = new List<string>();
            var count = 0;
            var presents = presentList[(PresentBoxService.Category)tab.TabIndex];
            for (var i = 0; i < presents.Count; ++i)
            {
                if (count >= MaxReceivePresentCount)
                {
                    break;
                }
                // Presents that have left their session are skipped and do not count toward the
                // cap.
                if (!PresentBoxService.IsInSession(presents[i]))
                {
                    continue;
                }
                pids.Add(presents[i].id.ToString());
                count++;
            }

            ReceviePresent(pids);
        }

        /// <summary>プレゼントを選択した際に受け取りを行う</summary>
        private void OnSelectNode(int index, object data, ScrollListNode node)
        {
            if (isBlock)
            {
                return;
            }
            isBlock = true;
            Sound.Instance.Play(new Sound.PlayInfoSystemSe(SoundInBuildList.SeConfirm));

            var present = data as Present;
            // An expired present is not sent to the server. A notice is shown, the present is
            // dropped locally from the current tab, badges and list are refreshed, and the block
            // is released.
            if (!PresentBoxService.IsInSession(present))
            {
                string message;
                if (!LocalizationManager.TryGetTermTranslation("Dialog/LabelPresentCanNotReceiveExpire", out message))
                {
                    message = string.Empty;
                }
                ShowReceiveConfirmDialog(message);
                presentList[(PresentBoxService.Category)tab.TabIndex].RemoveAll(p => p.id == present.id);
                SetBadge();
                UpdateList((PresentBoxService.Category)tab.TabIndex);
                isBlock = false;
                return;
            }

            var pids = new List<string>();
            pids.Add(present.id.ToString());
            
            ReceviePresent(pids, index);
        }

        /// <summary>プレゼント受け取り</summary>
        /// <param name="pids">プレゼントIDリスト</param>
        /// <param name="index">UpdateList用に取っているindex、ダイアログの読み方で変わる、一括取りでは負、単一で受け取る際に読み取ったインデックスを入れる</param>
        private void ReceviePresent(List<string> pids, int index = -1)
        {
            // Nothing to send, for example receive-all on a tab whose presents are all out of
            // session, so the block is released without a request.
            if(pids.Count == 0)
            {
                isBlock = false;
                return;
            }

            PresentBoxService.RequestPostReceive(pids.ToArray()).ToObservable()
                .Subscribe(_ => { },
                () =>
                {
                    // A null response is treated as failure: the block is released and the list is
                    // left unchanged.
                    if (PresentBoxService.Response == null)
                    {
                        isBlock = false;
                        return;
                    }

                    ShowReceiveDialog(index < 0);

                    var p = PresentBoxService.Response;
                    // On success the groups are rebuilt from the service list. A single receive
                    // removes just the tapped node, while receive-all refreshes the scroll list
                    // with the receive count.
                    if (p.receive_cnt > 0)
                    {
                        Set();
                        var category = (PresentBoxService.Category)tab.TabIndex;
                        if (index >= 0)
                        {
                            scrollListController.RemoveAtIndex(index);
                        }
                        else
                        {
                            scrollListController.RefreshWithList(presentList[category], (int)p.receive_cnt);
                        }
                        UpdateReceiveAllButton(category);
                        emptyListTextObj.SetActive(presentList[category].Count == 0);
                    }
                    isBlock = false;
                }).AddTo(this);
        }

        void UpdateListFromServer()
        {
            Common.ObjectScreenMask.LoadingObjectOn(Common.ScreenMask.Connecting);
            // Refetches the list and redraws the current tab; both completion paths clear isBlock.
            PresentBoxService.RequestGetList().ToObservable().Subscribe(_ => { },
                 () =>
                 {
                     if (PresentBoxService.PresentList == null)
                     {
                         Debug.LogWarning("api response error.");
                         isBlock = false;
                         return;
                     }
                     Set();
                     UpdateList((PresentBoxService.Category)tab.TabIndex);
                     isBlock = false;
                 });
        }

        /// <summary>受け取りダイアログ表示</summary>
        private void ShowReceiveDialog(bool isAll)
        {
            var p = PresentBoxService.Response;
            string message;
            if (!LocalizationManager.TryGetTermTranslation("Dialog/LabelPresentReceive", out message))
            {
                message = "{0}";
            }
            // The localized template is filled with the received count; if the term is missing,
            // the text falls back to the bare number.
            var text = string.Format(message, p.receive_cnt);
            // When fewer presents were received than requested, e.g. 3 of 5, receive-all appends
            // the "cannot receive all" text, while a single receive replaces the whole text with
            // the limit text.
            if (p.receive_cnt != p.request_cnt)
            {
                if (isAll)
                {
                    if (!LocalizationManager.TryGetTermTranslation("Dialog/LabelPresentCanNotReceiveAll", out message))
                    {
                        message = string.Empty;
                    }
                    text += message;
                }
                else
                {
                    if (!LocalizationManager.TryGetTermTranslation("Dialog/LabelPresentCanNotReceiveLimit", out text))
                    {
                        text = string.Empty;
                    }
                }
            }
            ShowReceiveConfirmDialog(text);
        }

        private void ShowReceiveConfirmDialog(string message)
        {
            // The message is passed with localization disabled, as callers resolve it through
            // LocalizationManager first; the back key is redirected to this dialog's OK button.
            var dialog = DialogManager.CreateOkDialog("Dialog/LabelPresentBoxTitle", message, "Dialog/LabelOkButton", OkAction: null, isEnableLocalize: false, interactableMask: InteractableMask.Default);
            BackKeyEvent.AsInterface().RedirectToOkayButton(dialog);
        }
    }
}
