/*
 * Fills one row of an item's stage list from a StageInfoNodeModel and, for daily-type, Gerira-type
 * or feature-linked stages, keeps a countdown label ticking. UpdateNodeInner sets the texts and
 * the lock overlay. For timed rows it also picks one of the two UpdateNextDateTime methods as
 * UpdateTimerAction and starts the UpdateTimer coroutine. Each second that coroutine recomputes
 * NextDateTime through the action and rewrites the visible limit label from NextDateTimeString.
 * isOpen decides both which label is shown and whether the target is an opening or a closing time.
 * A tap on the row's button goes to SelectNode.
 */
namespace Assets.Scripts.Application.Menu.Member
{
    using Assets.Scripts.Application.UI;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class AwakeningItemAreaListNode : ScrollListNode
    {
        [SerializeField]
        private Button button;
        [SerializeField]
        private Text stageName;
        [SerializeField]
        private Text titleName;
        [SerializeField]
        private Text textTimeLimit;
        [SerializeField]
        private Text textOpenLimit;
        [SerializeField]
        private GameObject objInvertLock;
        [SerializeField]
        private GameObject objInvertLockIcon;
        [SerializeField]
        private Text textLimitedArea;
        /// <summary>
        /// Assigned from MasterUtil.IsChapterOpened only in the timed branch of UpdateNodeInner;
        /// the timer does not change it, so the chosen label stays fixed until the node gets new
        /// data.
        /// </summary>
        private bool isOpen;
        private WindowAwakeningItemAreaController.StageInfoNodeModel myStageModel;
        /// <summary>
        /// Recompute step for NextDateTime; the loop in UpdateTimer keeps running only while this
        /// is non-null.
        /// </summary>
        private Action UpdateTimerAction;
        private const string stageNameFormat = "{0} {1}";

        /// <summary>
        /// Registered once per instance in Awake, so giving the node new data does not add more
        /// click handlers.
        /// </summary>
        private void Awake()
        {
            this.button.onClick.AddListener(new UnityAction(this.SelectNode));
        }

        /// <summary>
        /// Waits one second before each recompute, so for the first second the text set directly in
        /// UpdateNodeInner is shown. StopAllCoroutines in UpdateNodeInner ends this loop when the
        /// node is given new data.
        /// </summary>
        private IEnumerator UpdateTimer()
        {
            do
            {
                yield return new WaitForSeconds(1f);
                if (this.UpdateTimerAction != null)
                {
                    this.UpdateTimerAction();
                }
                this.UpdateUITimeLabels();
            }
            while (this.UpdateTimerAction != null);
        }

        /// <summary>
        /// Writes to whichever of the two labels UpdateNodeInner made visible for the current
        /// isOpen.
        /// </summary>
        private void UpdateUITimeLabels()
        {
            if (this.isOpen)
            {
                this.textOpenLimit.text = this.NextDateTimeString;
            }
            else
            {
                this.textTimeLimit.text = this.NextDateTimeString;
            }
        }

        /// <summary>
        /// For a closed chapter, DateTimeUtil computes the next opening time from the chapter's
        /// open_date, its seven weekday flags and its term list. For an open chapter it computes
        /// the next closing time from close_date instead. Both use AppTimeUtil.Now as the reference
        /// time.
        /// </summary>
        private void UpdateNextDateTimeDairyQuest()
        {
            Quanonia.Chapter myChapter = this.myStageModel.MasterChapter;
            List<Quanonia.ChapterTerm> termList = MasterUtil.GetChapterTermList(this.myStageModel.MasterChapter.id);
            DateTime nowDateTime = AppTimeUtil.Now;
            if (!this.isOpen)
            {
                this.NextDateTime = DateTimeUtil.GetNextOpenDateTime(myChapter.open_date, myChapter.sunday, myChapter.monday, myChapter.tuesday, myChapter.wednesday, myChapter.thursday, myChapter.friday, myChapter.saturday, termList, nowDateTime);
            }
            else
            {
                this.NextDateTime = DateTimeUtil.GetNextCloseDateTime(myChapter.close_date, myChapter.sunday, myChapter.monday, myChapter.tuesday, myChapter.wednesday, myChapter.thursday, myChapter.friday, myChapter.saturday, termList, nowDateTime);
            }
        }

        /// <summary>
        /// Picks the next boundary of the feature's current term: Before counts to open_date,
        /// Teaser to start_date, Session to end_date and After to close_date. Any other term leaves
        /// NextDateTime unchanged, and DateTime.Parse throws on a string it cannot read.
        /// </summary>
        private void UpdateNextDateTimeDairyEvent()
        {
            Quanonia.Feature myFeature = this.myStageModel.MasterFeature;
            switch (MasterUtil.GetFeatureTerm(myFeature, AppTimeUtil.Now))
            {
                case MasterUtil.FeatureTerm.Before:
                    this.NextDateTime = DateTime.Parse(myFeature.open_date);
                    break;

                case MasterUtil.FeatureTerm.Teaser:
                    this.NextDateTime = DateTime.Parse(myFeature.start_date);
                    break;

                case MasterUtil.FeatureTerm.Session:
                    this.NextDateTime = DateTime.Parse(myFeature.end_date);
                    break;

                case MasterUtil.FeatureTerm.After:
                    this.NextDateTime = DateTime.Parse(myFeature.close_date);
                    break;
            }
        }

        public DateTime NextDateTime { get; private set; }

        /// <summary>
        /// Remaining time until NextDateTime, formatted by MasterUtil together with isOpen. A
        /// NextDateTime already in the past gives a negative span.
        /// </summary>
        public string NextDateTimeString
        {
            get
            {
                TimeSpan span = this.NextDateTime - AppTimeUtil.Now;
                return MasterUtil.GetTimeSpanString(span, this.isOpen);
            }
        }

        /// <summary>
        /// Receives each row's data and first stops any countdown left over from earlier data, so
        /// two timers never write to the same labels.
        /// </summary>
        protected override void UpdateNodeInner(object data)
        {
            this.myStageModel = data as WindowAwakeningItemAreaController.StageInfoNodeModel;
            // Null or non-model data only logs an error, and the row keeps whatever it showed
            // before.
            if (this.myStageModel == null)
            {
                Debug.LogError("stage is null");
            }
            else
            {
                base.StopAllCoroutines();
                this.textOpenLimit.gameObject.SetActive(false);
                this.textTimeLimit.gameObject.SetActive(false);
                // Quest name and chapter name joined by a space, the same pattern as
                // stageNameFormat.
                this.stageName.text = string.Format("{0} {1}", this.myStageModel.MasterQuest.name, this.myStageModel.MasterChapter.name);
                if (this.myStageModel.IsStageOpen)
                {
                    this.objInvertLock.SetActive(false);
                    this.titleName.text = this.myStageModel.MasterStage.name;
                    this.button.enabled = true;
                    // Only these rows get a countdown. Other open rows keep both limit labels
                    // hidden and the button enabled.
                    if ((this.myStageModel.MasterQuest.type == (long)MasterUtil.QuestType.Daily) || (this.myStageModel.MasterQuest.type == (long)MasterUtil.QuestType.Gerira) || (this.myStageModel.MasterFeature != null))
                    {
                        if (this.myStageModel.MasterFeature != null)
                        {
                            this.UpdateTimerAction = new Action(this.UpdateNextDateTimeDairyEvent);
                        }
                        else
                        {
                            this.UpdateTimerAction = new Action(this.UpdateNextDateTimeDairyQuest);
                        }
                        // Must be set before the timer starts and the labels are set, because it
                        // decides which time is computed and which label shows.
                        this.isOpen = MasterUtil.IsChapterOpened(this.myStageModel.MasterChapter);
                        // The coroutine's first recompute comes a second later, so an initial
                        // NextDateTime is computed directly on the next line.
                        base.StartCoroutine(this.UpdateTimer());
                        this.UpdateNextDateTimeDairyQuest();
                        this.textOpenLimit.gameObject.SetActive(this.isOpen);
                        this.textTimeLimit.gameObject.SetActive(!this.isOpen);
                        this.objInvertLock.SetActive(!this.isOpen);
                        // A closed chapter shows the lock overlay and disables the button even
                        // though the stage itself is unlocked.
                        this.button.enabled = this.isOpen;
                        this.UpdateUITimeLabels();
                        this.textLimitedArea.text = this.myStageModel.MasterStage.name;
                    }
                }
                else
                {
                    // Locked stage: the overlay and its lock icon are shown, and only the
                    // limited-area text names the stage; titleName is not set in this branch.
                    this.button.enabled = false;
                    this.objInvertLock.SetActive(true);
                    this.objInvertLockIcon.SetActive(true);
                    this.textLimitedArea.text = this.myStageModel.MasterStage.name;
                }
            }
        }
    }
}
