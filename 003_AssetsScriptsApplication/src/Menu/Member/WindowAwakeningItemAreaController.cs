/*
 * Shows a dialog listing the stages that drop a given item, grouped into buckets and capped by
 * master constants, and sends the player to a chosen stage. Initialize opens the dialog with its
 * animation and hooks the cancel button and the back key to CloseDialog. It then builds a
 * StageInfoNodeModel for each drop stage, sorts the models into open and locked buckets, and fills
 * stageInfoModelList in a fixed order before handing it to the scroll list. Selecting a row whose
 * chapter is opened queues the live lesson launcher with that stage and closes the dialog.
 * CloseDialog waits for the end animation, then releases the back-key hook, terminates the list
 * and hides the objects.
 */
namespace Assets.Scripts.Application.Menu.Member
{
    using Assets.Scripts.Application.Dialog;
    using Assets.Scripts.Application.Interactions;
    using Assets.Scripts.Application.Menu.LiveLesson;
    using Assets.Scripts.Application.Service;
    using Assets.Scripts.Application.UI;
    using DG.Tweening;
    using Quanonia;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class WindowAwakeningItemAreaController : ControllerBase
    {
        [SerializeField]
        private GameObject dialogWindowObj;
        [SerializeField]
        private UIButton buttonCancel;
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private ScrollListController scrollListController;
        private Item masterItem;
        private List<StageInfoNodeModel> stageInfoModelList = new List<StageInfoNodeModel>();
        private List<StageInfoNodeModel> stageInfoModelCloseList = new List<StageInfoNodeModel>();
        /// <summary>
        /// Back-key redirection to the cancel button; it is disposed before being replaced in
        /// Initialize and when the dialog closes.
        /// </summary>
        private IDisposable backKeyEvent;

        private void CloseDialog()
        {
            // Cleanup runs in the end animation's completion callback, so the back key stays
            // redirected to the cancel button until the animation finishes.
            DialogManager.Instance.EndDialogAnimation(base.gameObject, () => {
                if (this.backKeyEvent != null)
                {
                    this.backKeyEvent.Dispose();
                    this.backKeyEvent = null;
                }
                this.scrollListController.Terminate();
                this.dialogWindowObj.SetActive(false);
                base.gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// First reward under the given reward id whose type is 1 and whose reward_id is the item;
        /// null when none matches.
        /// </summary>
        public Reward GetStageRewardItem(long rewardId, long itemId)
        {
            return MasterUtil.GetRewardsFromId(rewardId).FirstOrDefault<Reward>(v => (v.type == 1L) && (v.reward_id == itemId));
        }

        /// <summary>
        /// Looks for the item in the stage's clear reward and its three drop rewards, skipping any
        /// that lack it. It sorts the hits by ascending weight and returns the first, or null if
        /// none of the four holds the item. Example: hits with weights 30 and 10 return the
        /// weight-10 reward.
        /// </summary>
        public Reward GetStageRewardItemTopWeight(Stage stage, long itemId)
        {
            Reward stageRewardItem = this.GetStageRewardItem(stage.clear_reward_id, itemId);
            Reward reward2 = this.GetStageRewardItem(stage.drop_reward1_id, itemId);
            Reward reward3 = this.GetStageRewardItem(stage.drop_reward2_id, itemId);
            Reward reward4 = this.GetStageRewardItem(stage.drop_reward3_id, itemId);
            List<Reward> list = new List<Reward>();
            if (stageRewardItem != null)
            {
                list.Add(stageRewardItem);
            }
            if (reward2 != null)
            {
                list.Add(reward2);
            }
            if (reward3 != null)
            {
                list.Add(reward3);
            }
            if (reward4 != null)
            {
                list.Add(reward4);
            }
            if (list.Count > 0)
            {
                return (from c in list
                    orderby c.weight
                    select c).ToList<Reward>()[0];
            }
            return null;
        }

        public void Initialize(Item item)
        {
            this.masterItem = item;
            this.buttonCancel.onClick.AddListener(new UnityAction(this.CloseDialog));
            if (this.backKeyEvent != null)
            {
                this.backKeyEvent.Dispose();
            }
            this.backKeyEvent = BackKeyEvent.AsInterface().RedirectTo(this.buttonCancel);
            this.titleText.text = this.masterItem.name;
            this.dialogWindowObj.SetActive(true);
            base.gameObject.SetActive(true);
            DialogManager.Instance.StartDialogAnimation(base.gameObject, null);
            // All item-type rewards for this item, then the stages that drop them; each stage in
            // the loop lands in at most one bucket.
            IEnumerable<Reward> source = MasterUtil.GetRewardsFromTypeAndId(MasterUtil.RewardType.Item, item.id);
            List<Stage> dropStageList = MasterUtil.GetStageMasterListFormDropRewardList(source);
            this.stageInfoModelList.Clear();
            this.stageInfoModelCloseList.Clear();
            List<StageInfoNodeModel> openStageList = new List<StageInfoNodeModel>();
            List<StageInfoNodeModel> lockedStageList = new List<StageInfoNodeModel>();
            List<StageInfoNodeModel> lockedEventStageList = new List<StageInfoNodeModel>();
            List<StageInfoNodeModel> openDailyStageList = new List<StageInfoNodeModel>();
            List<StageInfoNodeModel> closedDailyStageList = new List<StageInfoNodeModel>();
            List<StageInfoNodeModel> openEventStageList = new List<StageInfoNodeModel>();
            // In-session events are enterable only when the player's level reaches the event
            // unlock level; otherwise they are listed as locked.
            bool isEventUnlocked = MasterUtil.IsUnlockLevel(ConstantKeyString.unlock_level_event, UserService.User.level);
            // Minimum reward weight for stages that are not daily or Gerira quests; the constant
            // defaults to 0.
            long minRewardWeight = MasterUtil.GetConstantValue<long>(ConstantKeyString.awakening_stage_reward_weight, 0L);
            // Cap shared by the event rows and the plain stage rows after them. With the default
            // of 0, no event or plain stage rows are listed, while daily rows are never capped.
            long stageCap = MasterUtil.GetConstantValue<long>(ConstantKeyString.awakening_stage_reward_num, 0L);
            foreach (Stage stage in dropStageList)
            {
                StageInfoNodeModel model = new StageInfoNodeModel {
                    MasterStage = stage,
                    MasterChapter = MasterUtil.GetChapter(stage.chapter_id)
                };
                // Stages whose chapter or quest is not found in the master data are skipped
                // without notice.
                if (model.MasterChapter != null)
                {
                    model.MasterQuest = MasterUtil.GetQuest(model.MasterChapter.quest_id);
                    if (model.MasterQuest != null)
                    {
                        model.MasterReward = this.GetStageRewardItemTopWeight(stage, item.id);
                        // Daily and Gerira quests are kept whatever the weight; others need at
                        // least minRewardWeight, and a stage with no reward holding the item is
                        // dropped. Example: with a minimum of 50, a normal quest whose reward
                        // weight is 40 is dropped.
                        if ((model.MasterReward != null) && (((model.MasterQuest.type == (long)MasterUtil.QuestType.Daily) || (model.MasterQuest.type == (long)MasterUtil.QuestType.Gerira)) || (model.MasterReward.weight >= minRewardWeight)))
                        {
                            model.MasterFeature = MasterUtil.GetFeatureByFeatureId(model.MasterQuest.feature_id);
                            // Open requires both the stage and its chapter to be unlocked.
                            model.IsStageOpen = MasterUtil.IsStageUnlock(model.MasterStage) && MasterUtil.IsChapterUnlock(model.MasterChapter);
                            if (model.IsStageOpen)
                            {
                                if (model.MasterFeature == null)
                                {
                                    // Buckets: open and closed type-2 (daily) chapters' stages;
                                    // unlocked stages without a feature; in-session events the
                                    // player may enter, and those that are locked or above the
                                    // player's level; locked stages in published chapters. Events
                                    // outside their session are dropped.
                                    if ((model.MasterQuest.type == (long)MasterUtil.QuestType.Daily) && (model.MasterQuest.type != (long)MasterUtil.QuestType.Gerira))
                                    {
                                        if (MasterUtil.IsChapterOpened(model.MasterChapter))
                                        {
                                            openDailyStageList.Add(model);
                                        }
                                        else
                                        {
                                            closedDailyStageList.Add(model);
                                        }
                                    }
                                    else
                                    {
                                        openStageList.Add(model);
                                    }
                                }
                                else if (MasterUtil.IsFeatureSession(model.MasterFeature, AppTimeUtil.Now))
                                {
                                    if (isEventUnlocked)
                                    {
                                        openEventStageList.Add(model);
                                    }
                                    else
                                    {
                                        // Cleared so that the row shows as locked even though the
                                        // stage and the chapter are unlocked.
                                        model.IsStageOpen = false;
                                        lockedEventStageList.Add(model);
                                    }
                                }
                            }
                            else if ((model.MasterQuest.type == (long)MasterUtil.QuestType.Daily) && (model.MasterQuest.type != (long)MasterUtil.QuestType.Gerira))
                            {
                                closedDailyStageList.Add(model);
                            }
                            else if (model.MasterFeature != null)
                            {
                                if (MasterUtil.IsFeatureSession(model.MasterFeature, AppTimeUtil.Now))
                                {
                                    lockedEventStageList.Add(model);
                                }
                            }
                            else if (MasterUtil.IsChapterPublish(model.MasterChapter))
                            {
                                lockedStageList.Add(model);
                            }
                        }
                    }
                }
            }
            // Final order: open daily stages, capped open event stages, then open stages filling
            // the rest of the cap; after that closed daily stages, capped locked event stages, then
            // locked stages filling its cap. Example: cap 3 with one open event stage leaves room
            // for 2 open stages.
            this.stageInfoModelList.AddRange(openDailyStageList);
            // Highest weights first; reversing the ascending order also reverses the order of
            // equal weights.
            openEventStageList = (from a in openEventStageList orderby a.MasterReward.weight select a).Reverse<StageInfoNodeModel>().ToList<StageInfoNodeModel>();
            // Counts every open event stage, not only the listed ones. Example: a cap of 3 with 5
            // events gives -2, so 3 events and no open stages are listed.
            long remainingCap = stageCap - openEventStageList.Count;
            // Math.Min keeps GetRange inside the list when it has fewer rows than the cap.
            this.stageInfoModelList.AddRange(openEventStageList.GetRange(0, Math.Min((int) stageCap, openEventStageList.Count)));
            if (remainingCap > 0L)
            {
                openStageList = (from a in openStageList orderby a.MasterReward.weight select a).Reverse<StageInfoNodeModel>().ToList<StageInfoNodeModel>();
                this.stageInfoModelList.AddRange(openStageList.GetRange(0, Math.Min((int) remainingCap, openStageList.Count)));
            }
            // Closed daily rows are not capped and follow directly after the open block.
            this.stageInfoModelList.AddRange(closedDailyStageList);
            lockedEventStageList = (from a in lockedEventStageList orderby a.MasterReward.weight select a).Reverse<StageInfoNodeModel>().ToList<StageInfoNodeModel>();
            // The cap starts afresh for the locked block, whatever was listed in the open block.
            remainingCap = stageCap - lockedEventStageList.Count;
            this.stageInfoModelList.AddRange(lockedEventStageList.GetRange(0, Math.Min((int) stageCap, lockedEventStageList.Count)));
            if (remainingCap > 0L)
            {
                lockedStageList = (from a in lockedStageList orderby a.MasterReward.weight select a).Reverse<StageInfoNodeModel>().ToList<StageInfoNodeModel>();
                this.stageInfoModelList.AddRange(lockedStageList.GetRange(0, Mathf.Min((int) remainingCap, lockedStageList.Count)));
            }
            this.scrollListController.Initialize(null);
            // Each model becomes the data of one row, which AwakeningItemAreaListNode reads as a
            // StageInfoNodeModel.
            this.scrollListController.UpdateList(this.stageInfoModelList);
            this.scrollListController.onSelectNode = new Action<int, object, ScrollListNode>(this.OnSelectNode);
        }

        /// <summary>
        /// A tap on a row whose chapter is not opened does nothing. Otherwise the launcher receives
        /// the stage through a LiveLessonSceneModel jump argument, and IsDone takes the result of
        /// SetNextScene.
        /// </summary>
        private void OnSelectNode(int index, object data, ScrollListNode node)
        {
            StageInfoNodeModel model = data as StageInfoNodeModel;
            if (MasterUtil.IsChapterOpened(model.MasterChapter))
            {
                MemberSceneManager.Instance.IsDone = MemberSceneManager.Instance.SetNextScene("livelessonlauncher", null, false);
                MemberSceneManager.Instance.SetJumpArg<LiveLessonSceneModel>(LiveLessonSceneModel.Create(model.MasterStage));
                this.CloseDialog();
            }
        }

        /// <summary>
        /// Row data shared with AwakeningItemAreaListNode; Initialize sets IsStageOpen to false for
        /// in-session events the player's level does not unlock.
        /// </summary>
        public class StageInfoNodeModel
        {
            public Stage MasterStage;
            public Chapter MasterChapter;
            public Quest MasterQuest;
            public Feature MasterFeature;
            public Reward MasterReward;
            public bool IsStageOpen;
            public bool IsEventClose;
        }
    }
}
