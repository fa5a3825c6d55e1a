/*
 * Concrete puzzle-type stage briefing dialog on top of the generic briefing base. It fills the
 * score labels, the rank icon and the mission row from StageBriefingTopModel, and wires the
 * ranking button to switch the scene mode. It routes guest-list fetching to PuzzleService.
 * StartStage is the coroutine the base runs when Start is pressed. It holds the screen mask, waits
 * until a guest is chosen and sends the start request. Then it picks the story or puzzle sequence,
 * saves scene state and read flags, and clears the guest cache.
 */
using Assets.Scripts.Application.UI;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UniRx;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Random;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Menu.Member;
using Proto;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Interactions;
using Quanonia;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    /// <summary>
    /// クエスト開始画面 Controller
    /// </summary>
    public class StageBriefingTopController : StageBriefingTopControllerBase<StageBriefingTopModel>
    {
        /// <summary>
        /// ヘッダ: スコア表示
        /// </summary>
        [Header("Score Displays")]
        /// <summary>
        /// ゴールスコアラベル
        /// </summary>
        [SerializeField]
        GameObject goalScoreLabel;

        /// <summary>
        /// ハイスコアラベル
        /// </summary>
        [SerializeField]
        GameObject highScoreLabel;

        /// <summary>
        /// スコア
        /// </summary>
        [SerializeField]
        UnityEngine.UI.Text scoreText;

        /// <summary>
        /// 到達ランクアイコン Controller
        /// </summary>
        [SerializeField]
        RankIconController rankIconController;

        /// <summary>
        /// 到達ランクグループ
        /// </summary>
        [SerializeField]
        GameObject rankGroup;

        /// <summary>
        /// ヘッダ: ランキングボタン
        /// </summary>
        [Header("Ranking Button")]
        /// <summary>
        /// ランキングボタン
        /// </summary>
        [SerializeField]
        UIButton rankingButton;

        /// <summary>
        /// ゴールスコアラベル
        /// </summary>
        public GameObject GoalScoreLabel
        {
            get
            {
                return goalScoreLabel;
            }
        }

        /// <summary>
        /// ハイスコアラベル
        /// </summary>
        public GameObject HighScoreLabel
        {
            get
            {
                return highScoreLabel;
            }
        }

        /// <summary>
        /// スコア
        /// </summary>
        public UnityEngine.UI.Text ScoreText
        {
            get
            {
                return scoreText;
            }
        }

        /// <summary>
        /// 到達ランクアイコン Controller
        /// </summary>
        public RankIconController RankIconController
        {
            get
            {
                return rankIconController;
            }
        }

        /// <summary>
        /// 到達ランクグループ
        /// </summary>
        public GameObject RankGroup
        {
            get
            {
                return rankGroup;
            }
        }

        /// <summary>
        /// ランキングボタン
        /// </summary>
        public UIButton RankingButton
        {
            get
            {
                return rankingButton;
            }
        }

        /// <summary>
        /// 表示モード種別
        /// </summary>
        protected override LiveLessonSceneModel.Content ActivateContent
        {
            get
            {
                return LiveLessonSceneModel.Content.StageBriefingTop;
            }
        }

        /// <summary>
        /// モデルを作成する
        /// </summary>
        /// <returns>LiveLessonSceneModel.StageBriefingTop</returns>
        protected override StageBriefingTopModel CreateModel()
        {
            // The model is rebuilt from the scene's current stage. The base calls this on
            // activation when there is no model yet or when the previous mode was the stage select
            // page.
            return StageBriefingTopModel.Create(this.SceneModel.CurrentStage);
        }

        /// <summary>
        /// ブリーフィング画面 BriefingType 取得
        /// </summary>
        protected override LiveLessonSceneModel.BriefingType BriefingType
        {
            get
            {
                // The base uses this type to pick the guest-list container from SceneModel, and
                // StartStage asks for the same Puzzle container.
                return LiveLessonSceneModel.BriefingType.Puzzle;
            }
        }

        /// <summary>
        /// ゲスト取得メソッド
        /// </summary>
        /// <param name="onComplete">
        /// PuzzleHelper: 取得結果
        /// boolean     : キャッシュからかどうか
        /// </param>
        /// <returns>enumerator</returns>
        protected override IEnumerator RequestGuestList(Action<PuzzleHelper, bool> onComplete)
        {
            // The bool that PuzzleService passes to onComplete tells the base whether the helper
            // list came from cache, which decides whether the list is shuffled again.
            return PuzzleService.RequestGetHelperList(onComplete);
        }

        /// <summary>
        /// ゲストをクリア
        /// </summary>
        protected override void ClearGuestListCache()
        {
            PuzzleService.ClearGetHelperListCache();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="model">ライブレッスンシーンモデル</param>
        public override void Initialize(LiveLessonSceneModel model)
        {
            // The base subscriptions are registered first. The ranking subscription joins the same
            // composite, so Destroy disposes it with the rest.
            base.Initialize(model);

            this.RankingButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.ScoreRanking;
                })
                .AddTo(this.stageBriefingCompositeDisposable);
        }

        /// <summary>
        /// UI 更新
        /// </summary>
        protected override void UpdateUI()
        {
            // The base fills the texts, syncs the active unit and starts the guest refresh before
            // the score parts below are set.
            base.UpdateUI();

            if (this.Model == null)
            {
                return;
            }

            // A cleared stage shows the high-score label and an uncleared one shows the goal-score
            // label. The two are never visible together.
            this.GoalScoreLabel.SetActive(!this.Model.IsCleared);
            this.HighScoreLabel.SetActive(this.Model.IsCleared);
            this.ScoreText.text = this.Model.ScoreText;

            this.RankIconController.Rank = this.Model.Rank;
            // The rank group is hidden when the model's rank is None.
            this.RankGroup.SetActive(this.Model.Rank != LiveLessonService.Rank.None);

            // クエスト Slot
            var icons = this.MissionSlotController.Set(this.Model.StageId);
            // n is true both when Set returned null (no puzzle data) and when it returned an empty
            // list.
            var n = icons == null || !icons.Any();
            // With no mission icons, the slot row is hidden and the score-only label appears in
            // its place.
            this.MissionSlotController.gameObject.SetActive(!n);
            this.MissionScoreOnlyLabel.SetActive(n);
        }

        /// <summary>
        /// クエスト開始
        /// </summary>
        /// <param name="onComplete">完了時コールバック</param>
        /// <returns>enumerator</returns>
        protected override IEnumerator StartStage(Action onComplete)
        {
            // The finally block runs on every exit, including the early yield breaks, so the masks
            // are always removed and onComplete always runs. The base relies on onComplete to
            // reset its start-coroutine gate.
            try
            {
                // Input and a loading overlay are masked for the whole start sequence, so no other
                // button can act while requests are pending.
                SharedInteractableMask.MaskOn(InteractableMask.Default);
                ObjectScreenMask.LoadingObjectOn(ScreenMask.Default);

                if (this.Model == null)
                {
                    yield break;
                }

                var container = this.SceneModel.GetGuestListContainer(LiveLessonSceneModel.BriefingType.Puzzle);
                if (container == null)
                {
                    yield break;
                }

                // If a puzzle is already marked as started, it is first reported as failed with
                // reason Started before the new start is sent.
                if (PuzzleService.IsPuzzleStarted)
                {
                    yield return PuzzleService.RequestPostFail(UserService.StoredData.puzzle.puid, PuzzleService.FailReason.Started);
                }

                // The coroutine blocks here until the container has a guest, which happens once
                // the guest-list request in UpdateGuest has filled the container.
                yield return new WaitWhile(() => container.Guest == null);

                var stageInfo = new GameStageInfo
                {
                    Stage = this.Model.Stage,
                    PuzzleList = MasterUtil.GetPuzzleListFromStage(this.Model.Stage),
                };

                var guest = container.Guest;

                // PuzzleStart is reset before the new request, so a value seen later belongs to
                // this start.
                PuzzleService.PuzzleStart = null;
                // The start request runs on Hanger.Instance and is not awaited. It keeps running
                // after this dialog's coroutines stop, and the chosen guest is attached as helper
                // to the response. The stage id is passed as a string.
                Hanger.Instance.StartCoroutine(PuzzleService.RequestPostStart(
                        stageInfo.Stage.id + "", this.Model.ActiveUnitIndex, guest.uid, false, puzzleStart =>
                        {
                            puzzleStart.helper = guest;
                        })
                        );

                Singleton<GameManager>.Instance.GameStageInfo = stageInfo;
                var stories = MasterUtil.GetStoryListFromStageId(this.Model.Stage.id);
                // The first story plays before the puzzle, and a second one, when present, is set
                // as the after-story. The before-story is preloaded before the sequence change is
                // requested.
                if (stories.Any())
                {
                    var before = StoryLauncherArg.Create(stories[0]);
                    var after = stories.Count > 1 ? StoryLauncherArg.Create(stories[1]) : null;
                    yield return before.PreLoad();

                    LiveLessonSceneManager.Instance.RequestSequenceChange("mainadv");
                    LiveLessonSceneManager.Instance.SetJumpArg(0, before);
                    if (after != null)
                    {
                        LiveLessonSceneManager.Instance.SetJumpArg(3, after);
                    }
                }
                else
                {
                    // A stage with no stories goes straight to the puzzle sequence.
                    LiveLessonSceneManager.Instance.RequestSequenceChange("puzzle");
                }

                // StageSelectPage is stored as both current and start mode before the scene model
                // is handed to the next sequence, so returning lands on the stage select page.
                this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
                this.SceneModel.SetStartModeToCurrentMode();
                this.SceneModel.SaveUnlockStageList();

                LiveLessonSceneManager.Instance.SetSceneArg(this.SceneModel);

                // ストーリー と パズル画面側で既読管理を行うため、ここで既読を登録する。
                LocalSaveDataUtil.SetStageAlreadyRead(stageInfo.Stage.id, true);
                // クエストを起動した時に 最後に選択したステージ ID を登録する。
                LocalSaveDataUtil.SetChapterLastSelectStage(stageInfo.Stage.id);

                // The guest cache is cleared after a start, so the next briefing requests a fresh
                // helper list.
                ClearGuest();
            }
            finally
            {
                ObjectScreenMask.LoadingObjectOff(ScreenMask.Default);
                SharedInteractableMask.MaskOff(InteractableMask.Default);

                // onComplete is null-checked because callers may pass none.
                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }
    }
}
