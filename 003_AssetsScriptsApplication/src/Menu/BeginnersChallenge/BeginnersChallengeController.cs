/*
 * Drives a three-page beginner challenge board. It joins the server's challenge entries with
 * master data, maps each priority to a tab page and slot, and fills the slots for the shown tab.
 * Priorities 1–10 form page 0, 11–20 page 1 and 21–30 page 2. In a page, slot indices 0–8 hold
 * ordinary challenges and index 9 (priority 10, 20 or 30) is the page's completion reward, shown
 * as a banner image. Initialize must run before ShowAchievementEffects, which plays each newly
 * revealed challenge, posts the received ids and reloads, repeating while new ones appear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Consts;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Home.Dialog;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using I2.Loc;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.BeginnersChallenge
{
    public class BeginnersChallengeController : MonoBehaviour
    {
        [SerializeField]
        private UITab tab;
        [SerializeField]
        private RawImage completeRewardImage;
        [SerializeField]
        private Image completeRewardLoadingImage;
        [SerializeField]
        private BeginnersChallengeSlotController[] slots;
        [SerializeField]
        private GameObject lockObject;
        [SerializeField]
        private Text lockText;
        [SerializeField]
        private UIButton homeButton;
        [SerializeField]
        private BeginnersChallengeWindow window;

        /// <summary>
        /// Server entries joined with master data and sorted by ascending priority; rebuilt after
        /// each post of received challenges.
        /// </summary>
        private List<UserChallenge> challengeList;
        private static readonly int BannerTargetId = 10001;
        /// <summary>
        /// Subscription of the banner load in flight, kept so that a later tab change can cancel
        /// it.
        /// </summary>
        private IDisposable updateCompleteRewardImageDisposer;

        /// <summary>
        /// Number of tab pages; pageNum * 3 (9) is also the in-page index of a page's completion
        /// entry.
        /// </summary>
        private static readonly int pageNum = 3;

        public void Initialize()
        {
            challengeList = createUserChallengeList(ChallengeService.ChallengeList.list.list);
            // Max throws on an empty sequence, so at least one challenge must be present. The
            // default page comes from the highest priority, e.g. a maximum of 23 gives page 2.
            var page = priorityToPage(challengeList.Max(a => a.priority));
            // 新しく開放されたチャレンジがある場合はそちらのページをデフォルトに
            var unrevealed = challengeList.Where(c => c.status == ChallengeStatus.UnReveal);
            if (unrevealed.Count() > 0)
            {
                // Example: unrevealed priorities 14 and 25 open page 1.
                page = priorityToPage(unrevealed.Min(a => a.priority));
            }
            tab.ChangeAt(page);
            // The subscription is made after ChangeAt, so the initial page is drawn by the
            // explicit call below.
            tab.OnTabChangedObservable.Subscribe(onTabChanged);

            onTabChanged(tab.TabIndex);
            updateTabInteractable();

            // The back key is routed to the home button.
            BackKeyEvent.AsInterface().RedirectTo(homeButton);
            homeButton.enabled = true;
        }

        private List<UserChallenge> createUserChallengeList(List<Pmisc.Challenge> list)
        {
            var master = MasterCacher.Instance.GetMaster<Quanonia.Challenge>();

            // Sorting by priority here keeps challengeList ordered for every later rebuild.
            return list.Select(c => new UserChallenge(c, master.Find(mc => mc.id == c.challenge_id)))
                .OrderBy(c => c.priority)
                .ToList();
        }

        public IEnumerator ShowAchievementEffects()
        {
            var list = challengeList.Where(c => c.status == ChallengeStatus.UnReveal)
                .OrderBy(c => c.priority)
                .ToList();
            if (list.Count == 0)
            {
                yield break;
            }

            // The home button stays disabled until the final else branch below re-enables it.
            homeButton.enabled = false;
            foreach (var challenge in list)
            {
                // Changing the tab also repaints the page through the onTabChanged subscription.
                tab.ChangeAt(priorityToPage(challenge.priority));
                var index = priorityToIndex(challenge.priority);
                // Index 9 is the page's completion entry, which has no slot.
                if (index == pageNum * 3)
                {
                    // 全クリ後の処理
                    var msg = ScriptLocalization.Get("Biginner/LabelChallengeCompleteMassage") ?? string.Empty;
                    // For priority 10, priorityToPage(11) is 1, so the message receives the
                    // 1-based number of the page just finished.
                    msg = string.Format(msg, priorityToPage(challenge.priority + 1));
                    window.ShowCompleteWindow(msg, challenge.challengeMst.reward_id);
                }
                else
                {
                    // Input is masked until the slot effect ends and the success window is shown.
                    SharedInteractableMask.MaskOn(InteractableMask.Default);
                    var slot = slots[index];
                    slot.SetActiveAchievement(false);
                    slot.SetActiveAchievementEffect(true);
                    slot.ObserveEffectCompleted()
                        .Subscribe(_ =>
                        {
                            slot.SetActiveAchievement(true);
                            slot.SetActiveAchievementEffect(false);
                            window.ShowSuccessWindow(challenge.challengeMst.name, challenge.challengeMst.reward_id);
                            SharedInteractableMask.MaskOff(InteractableMask.Default);
                        })
                        .AddTo(this);
                    // The sound effect plays 400 ms after the effect starts.
                    Observable.Timer(TimeSpan.FromMilliseconds(400))
                        .Subscribe(_ =>
                        {
                            Sound.Instance.PlaySE(85);
                        })
                        .AddTo(this);
                }

                // Close時に次の処理へ
                yield return window.ObserveCloseClicked().First().StartAsCoroutine();
                // Hide also ends the window's back key redirect before the next challenge or the
                // post.
                window.Hide();
            }

            // 受け取ったチャレンジをPostしにいく
            yield return ChallengeService.RequestPostReceive(
                list.Select(c => c.id.ToString()).Aggregate((n, next) => n + "," + next),
                InteractableMask.Connecting,
                ScreenMask.None
            );
            // Reloads the beginner list after the post so statuses reflect what was received. The
            // post joined ids with commas (e.g. 3 and 7 give "3,7"), and the early return above
            // keeps that list non-empty for Aggregate.
            yield return ChallengeService.RequestGetList(ChallengeService.Category.Beginner);

            // Checked on the fresh server list, before challengeList is rebuilt from it.
            var hasNewChallenge =
                ChallengeService.ChallengeList.list.list.Any(c => c.status == ChallengeStatus.UnReveal);

            challengeList = createUserChallengeList(ChallengeService.ChallengeList.list.list);
            if (hasNewChallenge)
            {
                updateTabInteractable();
                // Starts a new run of this coroutine for the newly revealed challenges; the
                // current run ends here with the home button still disabled.
                StartCoroutine(ShowAchievementEffects());
            }
            else
            {
                // With nothing new, the board returns to the highest page.
                tab.ChangeAt(priorityToPage(challengeList.Max(c => c.priority)));
                homeButton.enabled = true;
            }
        }

        /// <summary>
        /// Used when the current tab has no challenges: it shows the lock overlay, covers every
        /// slot and hides the banner.
        /// </summary>
        private void enableLock(bool enable)
        {
            lockObject.SetActive(enable);
            lockText.text = getUnlockText(tab.TabIndex);
            foreach (var slot in slots)
            {
                slot.SetDisabled(enable);
            }
            completeRewardImage.enabled = !enable;
        }

        private string getUnlockText(int index)
        {
            string number;
            LocalizationManager.TryGetTermTranslation("Biginner/LabelChallengeWarnning", out number);

            // The text is empty when the localization term is missing.
            return number != null ? string.Format(number, index) : string.Empty;
        }

        private void updateTabInteractable()
        {
            for (var i = 0; i < pageNum; i ++)
            {
                // Tab i is usable only if its completion entry exists, e.g. tab 1 needs priority
                // 20.
                var result = challengeList.Any(c => c.priority == (i + 1) * 10);
                tab.ChangeButtonInteractableAt(i, result);
            }
        }

        private void onTabChanged(int index)
        {
            // The loading indicator stays on until a texture arrives; if the load yields none, it
            // stays on.
            completeRewardLoadingImage.enabled = true;
            completeRewardImage.enabled = false;
            updateCompleteImage(index, texture =>
            {
                completeRewardImage.texture = texture;
                completeRewardLoadingImage.enabled = false;
                completeRewardImage.enabled = true;
            });

            var challenges = challengeList.Where(c => priorityToPage(c.priority) == index);
            if (challenges.Count() == 0)
            {
                enableLock(true);
                return;
            }
            enableLock(false);

            foreach (var c in challenges)
            {
                var i = priorityToIndex(c.priority);
                // The completion entry is shown by the banner, not by a slot.
                if (i == pageNum * 3)
                {
                    // 全クリ報酬のタブ
                    continue;
                }
                var slot = slots[i];
                slot.SetTitle(c.challengeMst.name);
                var achieved = c.status == ChallengeStatus.Completed;
                slot.SetReward(c.challengeMst.reward_id);
                slot.SetActiveAchievement(achieved);
                slot.SetActiveAchievementEffect(false);
            }
        }

        private void updateCompleteImage(int index, Action<Texture> action)
        {
            // Cancels the previous tab's load so that a slower, earlier response cannot replace
            // the newer banner.
            if (updateCompleteRewardImageDisposer != null)
            {
                updateCompleteRewardImageDisposer.Dispose();
            }

            MenuResourceManager.TextureResource res = new MenuResourceManager.TextureResource();
            // The banner file is chosen by the fixed target id and the 1-based page number (index
            // + 1).
            res.FileName = ResourceBanner.FileName(ResourceBanner.Prefix.Banner49_640x262, ResourceBanner.Type.Campaign,
                BannerTargetId, index + 1);
            res.AssetBundleName = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner49_640x262, res.FileName);

            updateCompleteRewardImageDisposer = MenuResourceManager.Instance.LoadRequestTextureResource(res)
                .ToObservable()
                .Subscribe(_ =>
                {
                    if (res.Texture == null)
                    {
                        return;
                    }
                    action(res.Texture);
                })
                .AddTo(this);
        }

        private int priorityToPage(long priority)
        {
            // Examples: priority 10 → 0, 11 → 1, 30 → 2.
            return (int)((priority - 1) / 10);
        }

        private int priorityToIndex(long priority)
        {
            // Examples: priority 10 → 9, 21 → 0.
            return (int)((priority - 1) % 10);
        }

        public IObservable<Unit> ObserveHomeButtonClicked()
        {
            return homeButton.OnClickAsObservable();
        }

    }
}
