/*
 * Runs the scoring, limits and mission checks for one puzzle round. LoadStage picks the active
 * puzzle, either from the stage info in GameManager or a generated one, fills missionDict with its
 * missions marked unmet and reads the score constants. LoadStatus then sets the remaining taps,
 * the remaining time and the score. During play, UpdateTime runs each frame and UpdateCount runs
 * each tap; they use up the limit, turn on pinch mode and push stage events that have come due
 * into eventQueue. The Add*Score methods turn swipes, combos and skills into points through the
 * master constants and passive skills, and all of them end in AddScore. CheckClear and
 * CheckClearFinally decide clearing from missionDict.
 */
namespace Assets.Scripts.Application.GameMain
{
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Random;
    using Assets.Scripts.Application.Service;
    using GameMain.State;
    using I2.Loc;
    using Quanonia;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    /// <summary>
    /// A scene component; the serialized fields are set in the inspector, and the rest is filled by
    /// LoadStage, LoadStatus and LoadPassiveSkill.
    /// </summary>
    public class StageManager : MonoBehaviour
    {
        [SerializeField]
        private ClearChecker clearChecker;

        [SerializeField]
        private RemainTurnInidicatorController turnInidicator;

        [SerializeField]
        private Stage stage;

        /// <summary>
        /// The active puzzle, set by both LoadStage overloads. CheckClear, CurrentLimitType,
        /// CalcStageLimit and UpdateTime read this field directly, while the Puzzle property
        /// instead indexes PuzzleList by the progress round index.
        /// </summary>
        private Puzzle puzzle;

        /// <summary>
        /// Filled by Round on first use and never cleared here, so later reads return the round
        /// found then.
        /// </summary>
        private Round _round;

        /// <summary>
        /// Lazy cache behind PopRatio; the setter can replace it directly.
        /// </summary>
        private PopRatio popRatio;

        [SerializeField]
        private PuzzleList puzzleList = new PuzzleList();

        [SerializeField]
        private ScoreUIController scoreUIController;

        /// <summary>
        /// Copy of the puzzle's full mission list, including the type-0 entries that missionDict
        /// leaves out; refreshed by LoadStage().
        /// </summary>
        public Mission[] tempMission;

        /// <summary>
        /// Stage events of the current puzzle. It is replaced by the puzzle's event_list only when
        /// loading from stage info and is otherwise left as it was.
        /// </summary>
        private List<StageEvent> eventList = new List<StageEvent>();

        /// <summary>
        /// Events whose trigger point has passed, filled by UpdateTime and UpdateCount and read by
        /// callers through EventQueue.
        /// </summary>
        private Queue<StageEvent> eventQueue = new Queue<StageEvent>();

        [SerializeField]
        private GameProgressInfo progress;

        /// <summary>
        /// Events already queued in time mode, so that UpdateTime queues each event at most once
        /// even though its check runs every frame.
        /// </summary>
        private List<StageEvent> queuedEventList = new List<StageEvent>();

        /// <summary>
        /// Upper bound on the score, applied in AddScore and ApplyStageClearPassiveSkill.
        /// </summary>
        public const int ScoreMaxValue = 999999999;

        /// <summary>
        /// Created by LoadPassiveSkill. That call must happen before any score method runs, because
        /// ApplyPassiveSkill reads this manager through the PassiveSkillManager property.
        /// </summary>
        private PassiveSkillManager passiveSkillManager;

        // Score Constants
        private float constant_swipeA;

        private float constant_swipeB;

        private float constant_swipeC;

        private float constant_comboA;

        private float constant_comboB;

        private float constant_comboC;

        private float constant_comboD;

        private float constant_comboE;

        private float constant_comboF;

        private float constant_comboG;

        private float constant_skillA;

        private float constant_skillB;

        private float constant_skillC;

        /// <summary>
        /// When set, LoadStage uses a generated puzzle even if the stage info supplies puzzles.
        /// </summary>
        public bool forceRandomStage;

        /// <summary>
        /// Sum of swipe points since InitializebaseScore, or the points of the last skill;
        /// AddComboScore scales combo points from it.
        /// </summary>
        private int lastBaseScore;

        /// <summary>
        /// Shown for two seconds by AddRemainCount and AddRemainTime.
        /// </summary>
        [SerializeField]
        private GameObject addCountEffect;

        /// <summary>
        /// Maps each non-empty mission of the puzzle to whether it has been met. LoadStage fills it
        /// with false, CheckClear sets entries to true, and nothing here sets them back to false.
        /// </summary>
        private Dictionary<Mission, bool> missionDict = new Dictionary<Mission, bool>();

        /// <summary>
        /// Card score total per colour for the active unit, computed once by GetScoreFromColor;
        /// nothing here clears it.
        /// </summary>
        private Dictionary<ColorType, int> scoreCache = new Dictionary<ColorType, int>();

        public ClearChecker ClearChecker
        {
            get
            {
                return this.clearChecker;
            }
        }

        public RemainTurnInidicatorController RemainTurnIndicator
        {
            get
            {
                return this.turnInidicator;
            }
        }

        public Stage Stage
        {
            get
            {
                return this.stage;
            }
        }

        /// <summary>
        /// Exposes the live list, so changes made by callers also change what Puzzle returns.
        /// </summary>
        public List<Puzzle> PuzzleList
        {
            get
            {
                return this.puzzleList.list;
            }
        }

        /// <summary>
        /// Indexes PuzzleList by progress.RoundIndex; RoundIndex must point inside the list.
        /// </summary>
        public Puzzle Puzzle
        {
            get
            {
                return this.PuzzleList[this.progress.RoundIndex];
            }
        }

        public List<StageEvent> EventList
        {
            get
            {
                return this.eventList;
            }
        }

        public Queue<StageEvent> EventQueue
        {
            get
            {
                return this.eventQueue;
            }
        }

        /// <summary>
        /// Returns null until master data is loaded and both a stage and a puzzle exist. After that
        /// it looks the round up once and caches it in _round.
        /// </summary>
        public Round Round
        {
            get
            {
                bool isLoaded = MasterUtil.IsLoaded;

                if (!isLoaded || this.Stage == null || this.Puzzle == null)
                {
                    return null;
                }

                if (this._round == null)
                {
                    _round = MasterUtil.GetRoundFromStageAndPuzzle(this.Stage, this.Puzzle);
                }
                return _round;
            }
        }

        public string EncorePuid
        {
            get
            {
                return this.stage.name;
            }
        }

        public string EncoreFeatureId
        {
            get
            {
                return this.stage.chapter_id.ToString();
            }
        }

        public Stage EncoreAppearStage { get; set; }

        /// <summary>
        /// Derived from Round the first time it is read. A value given through the setter is
        /// returned instead, and only assigning null makes it look the ratio up again.
        /// </summary>
        public PopRatio PopRatio
        {
            get
            {
                bool isLoaded = MasterUtil.IsLoaded;
                if (!isLoaded || Round == null)
                {
                    return null;
                }
                if (this.popRatio == null)
                {
                    this.popRatio = MasterUtil.GetPopRatioFromRound(Round);
                }
                return this.popRatio;
            }

            set
            {
                this.popRatio = value;
            }
        }

        /// <summary>
        /// A limit_type of 0 means a tap-count limit; any other value is treated as a time limit.
        /// </summary>
        public LimitType CurrentLimitType
        {
            get
            {
                return this.puzzle.limit_type == 0 ? LimitType.POKECOUNT : LimitType.TIME;
            }
        }

        public GameProgressInfo GameProgress
        {
            get
            {
                return this.progress;
            }

            set
            {
                this.progress = value;
            }
        }

        public PassiveSkillManager PassiveSkillManager
        {
            get
            {
                var result = passiveSkillManager;
                return result;
            }
        }

        /// <summary>
        /// インスペクタで参照する外部定義をコードで参照する
        /// </summary>
        private void InitializeConstantValue()
        {
            // Each lookup falls back to 0 when its key is absent. swipeC, comboB and skillC are
            // used as divisors in the score formulas.
            this.constant_swipeA = MasterUtil.GetConstantValue<float>(ConstantKeyString.swipe_score_a, 0f);
            this.constant_swipeB = MasterUtil.GetConstantValue<float>(ConstantKeyString.swipe_score_b, 0f);
            this.constant_swipeC = MasterUtil.GetConstantValue<float>(ConstantKeyString.swipe_score_c, 0f);
            this.constant_comboA = MasterUtil.GetConstantValue<float>(ConstantKeyString.combo_score_a, 0f);
            this.constant_comboB = MasterUtil.GetConstantValue<float>(ConstantKeyString.combo_score_b, 0f);
            this.constant_comboC = MasterUtil.GetConstantValue<float>(ConstantKeyString.combo_score_c, 0f);
            this.constant_comboD = MasterUtil.GetConstantValue<float>(ConstantKeyString.combo_score_d, 0f);
            this.constant_comboE = MasterUtil.GetConstantValue<float>(ConstantKeyString.combo_score_e, 0f);
            this.constant_comboF = MasterUtil.GetConstantValue<float>(ConstantKeyString.combo_score_f, 0f);
            this.constant_comboG = MasterUtil.GetConstantValue<float>(ConstantKeyString.combo_score_g, 0f);
            this.constant_skillA = MasterUtil.GetConstantValue<float>(ConstantKeyString.skill_score_a, 0f);
            this.constant_skillB = MasterUtil.GetConstantValue<float>(ConstantKeyString.skill_score_b, 0f);
            this.constant_skillC = MasterUtil.GetConstantValue<float>(ConstantKeyString.skill_score_c, 0f);
        }

        /// <summary>
        /// Runs every mission through the ClearChecker and marks those that pass. It returns true
        /// only when the puzzle has missions, use_fullcount is not 1 and no entry in missionDict is
        /// still false. In infinite mode it never clears.
        /// </summary>
        public bool CheckClear()
        {
            if (GameMainManager.GetInstance().InfiniteMode)
            {
                return false;
            }
            if (this.puzzle.mission_list.Count > 0)
            {
                // ミッションのクリア判定がすべて成立したら、ミッション達成時の処理
                foreach (var item in this.puzzle.mission_list)
                {
                    // Assigning through the indexer also adds missions that missionDict does not
                    // hold yet, such as type-0 entries, when the checker passes them.
                    if (this.clearChecker.CheckClear(item))
                    {
                        this.missionDict[item] = true;
                    }
                }
            }
            else
            {
                return false;
            }

            // With use_fullcount at 1, missions are still marked above, but the clear decision is
            // left to CheckClearFinally.
            if (this.puzzle.use_fullcount == 1)
            {
                return false;
            }

            // Any(!arg) == false holds when every entry is true, and also when missionDict is
            // empty.
            return this.missionDict.Values.Any(arg => !arg) == false;
        }

        /// <summary>
        /// Called when the limit runs out. Puzzles with a non-zero use_fullcount clear only in
        /// Encore games. Every other puzzle needs all missions in missionDict met, and an empty
        /// dictionary counts as all met.
        /// </summary>
        public bool CheckClearFinally()
        {
            if (this.puzzle.use_fullcount != 0)
            {
                if (GameMainManager.GetInstance().GameType == GameType.Encore)
                {
                    return true;
                }
                return false;
            }

            return this.missionDict.Values.Any(arg => !arg) == false;
        }

        public void UpdateScore()
        {
            this.scoreUIController.UpdateScore();
        }

        public void LoadPassiveSkill()
        {
            // Builds a new manager from the cards of the active unit each time, replacing the old
            // one; ids with no card are skipped.
            this.passiveSkillManager = new PassiveSkillManager();
            var unit = UnitService.GetActiveUnit();
            foreach (var id in UnitService.GetUnitCardIdList(unit))
            {
                var card = CardService.GetCardFromId(id);
                if (card != null)
                {
                    passiveSkillManager.InitializePassiveSkillList(card);
                }
            }
        }

        /// <summary>
        /// ステージとお題の読み込み
        /// </summary>
        public void LoadStage()
        {
            // Stays empty when there is no stage info, which sends loading down the
            // generated-puzzle path.
            var puzzleList = new List<Puzzle>();
            if (GameManager.Instance.GameStageInfo != null)
            {
                puzzleList = GameManager.Instance.GameStageInfo.PuzzleList;
            }
            bool random = this.forceRandomStage || puzzleList.Any() == false;

            if (random)
            {
                // The generated puzzle is appended and entry 0 becomes active. The stage, the
                // round index and eventList are left as they were.
                this.DebugGenerateStages();
            }
            else
            {
                LoadStageFromPuzzleList(puzzleList);
            }

            // Rebuilt on every load, so missions marked as met in an earlier round do not carry
            // over.
            this.missionDict.Clear();
            foreach (var item in this.puzzle.mission_list)
            {
                if (item.mission_type != 0)  // 0はなぜか設定される空のミッション
                {
                    this.missionDict.Add(item, false);
                }
            }

            this.tempMission = this.puzzle.mission_list.ToArray();

            // Read after the puzzle is chosen; until this runs, every score constant is 0.
            this.InitializeConstantValue();
        }

        private void DebugGenerateStages()
        {
            // If puzzleList already held entries, the new puzzle goes after them, but entry 0 is
            // still the one made active.
            this.puzzleList.list.Add(DebugGeneratePuzzle());
            this.puzzle = this.puzzleList.list[0];
        }

        /// <summary>
        /// 引数指定されたリストで残りのステージを埋める
        /// </summary>
        private void LoadStageFromPuzzleList(List<Puzzle> selectedList)
        {
            // The stage and round index come from the same stage info that supplied the list, and
            // the puzzle for that round becomes active along with its events.
            this.stage = GameManager.Instance.GameStageInfo.Stage;
            this.progress.RoundIndex = GameManager.Instance.GameStageInfo.RoundIndex;
            this.puzzleList.list.AddRange(selectedList);
            // The appended entries start after any that puzzleList already held, so RoundIndex
            // counts from the start of the whole list.
            this.puzzle = this.puzzleList.list[this.progress.RoundIndex];

            this.eventList = this.puzzle.event_list;
        }

        /// <summary>
        /// Replaces the list with one puzzle. Unlike LoadStage(), it does not rebuild missionDict,
        /// tempMission, events or the constants.
        /// </summary>
        public void LoadStage(Puzzle puzzle)
        {
            this.puzzleList.list.Clear();
            this.puzzleList.list.Add(puzzle);
            this.puzzle = puzzle;
        }

        /// <summary>
        /// Must follow a stage load, because the fresh path reads the puzzle limit. A restart in a
        /// round other than the first restores taps, time and score from stored user data.
        /// Otherwise taps and time are both set to the same limit, and only the one matching
        /// CurrentLimitType is used up. The score UI is reset in both cases.
        /// </summary>
        public void LoadStatus()
        {
            // ゲーム情報を設定する
            if (this.GameProgress.RoundIndex != 0 && GameManager.Instance.GameStageInfo != null && GameManager.Instance.GameStageInfo.IsRestart)
            {
                this.GameProgress.RemainTapCount = (int)UserService.StoredData.puzzle.remain_count;
                this.GameProgress.RemainTime = UserService.StoredData.puzzle.remain_second;
                this.GameProgress.Score = (int)UserService.StoredData.puzzle.score;
            }
            else
            {
                int limit = CalcStageLimit();
                this.GameProgress.RemainTapCount = limit;
                this.GameProgress.RemainTime = limit;
                this.GameProgress.Score = 0;
            }
            scoreUIController.Initialize();
        }

        /// <summary>
        /// In test mode, TestLimitCount replaces the puzzle's limit_count. The result counts taps
        /// or seconds, depending on the limit type.
        /// </summary>
        public int CalcStageLimit()
        {
            if (GameManager.Instance.GameStageInfo != null && GameManager.Instance.GameStageInfo.IsTestMode)
            {
                return GameManager.Instance.GameStageInfo.TestLimitCount;
            }

            return (int)this.puzzle.limit_count;
        }


        /// <summary>
        /// カードから得点を得る
        /// </summary>
        private int GetScoreFromCard(Dorvatro.Card card)
        {
            // A missing card adds nothing to its colour's total.
            if (card == null)
            {
                return 0;
            }

            return (int)MasterUtil.GetScoreFromUserCard(card);
        }

        /// <summary>
        /// Per-frame tick for time-limited puzzles; it does nothing while paused or for tap-count
        /// puzzles. Running below zero ends the round only when mayFail is true, either as a clear
        /// or through the OnLevelFail event.
        /// </summary>
        public void UpdateTime(bool mayFail = false)
        {
            if (GameMainManager.GetInstance().IsPause)
            {
                return;
            }

            if (GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.TIME)
            {
                this.GameProgress.RemainTime -= Time.deltaTime;

                // Pinch mode turns on in the first frame with under 10 seconds left. It stays on
                // until RetryGame clears it.
                if (!GameMainManager.GetInstance().SpineStageController.IsPinchMode && this.GameProgress.RemainTime < 10f)
                {
                    GameMainManager.GetInstance().SpineStageController.IsPinchMode = true;
                    GameMainManager.GetInstance().SpineStageController.PostProcessEventRunner.RunEventByName(PostProcessorEventType.Pinch);
                    GameMainManager.GetInstance().SpineStageController.PlayIdleAnimationToAll();
                }

                this.turnInidicator.UpdateTime();

                // Seconds elapsed since the start. For example, a limit of 60 with 45.5 left gives
                // 14.5, so every not-yet-queued event with a time below 14.5 is queued. The loop
                // runs backwards, so events that come due in the same frame are queued in reverse
                // list order.
                float elapsedTime = this.puzzle.limit_count - this.GameProgress.RemainTime;
                for (int i = this.eventList.Count() - 1; i >= 0; i--)
                {
                    if (!this.queuedEventList.Contains(this.eventList[i]) &&
                        this.eventList[i].time < elapsedTime)
                    {
                        this.eventQueue.Enqueue(this.eventList[i]);
                        this.queuedEventList.Add(this.eventList[i]);
                    }
                }

                // With mayFail false, time keeps going negative without ending the round.
                if (mayFail && this.GameProgress.RemainTime < 0.0f)
                {
                    if (GameMainManager.GetInstance().StageManager.CheckClearFinally())
                    {
                        GameMainManager.GetInstance().RootState.ChangeSubState<GameMainRoundClearState>();
                    }
                    else
                    {
                        GameMainManager.GetInstance().RootState.CallEvent("OnLevelFail");
                    }
                }

                // The guest skill activates once 10 seconds have passed, unless the guest UI is
                // already active.
                if (!GameMainManager.GetInstance().GuestUIController.IsActive && Puzzle.limit_count - this.GameProgress.RemainTime >= 10f)
                {
                    GameMainManager.GetInstance().GuestUIController.ActivateSkill();
                }
            }
        }

        public void UpdateCount()
        {
            // Per-tap tick for tap-count puzzles. The count is decremented first, so the current
            // tap is included when events are matched.
            if (GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT)
            {
                this.GameProgress.RemainTapCount--;

                // Pinch mode starts when fewer than 3 taps remain, for example on the step from 3
                // to 2.
                if (!GameMainManager.GetInstance().SpineStageController.IsPinchMode && this.GameProgress.RemainTapCount < 3)
                {
                    GameMainManager.GetInstance().SpineStageController.IsPinchMode = true;
                    GameMainManager.GetInstance().SpineStageController.PostProcessEventRunner.RunEventByName(PostProcessorEventType.Pinch);
                    GameMainManager.GetInstance().SpineStageController.PlayIdleAnimationToAll();
                }

                // Taps used so far. An event is queued on the tap where this equals its time cast
                // to int; for example, limit 20 with 15 remaining queues events whose time is 5.
                long elapsedCount = this.Puzzle.limit_count - this.GameProgress.RemainTapCount;
                for (int i = this.eventList.Count() - 1; i >= 0; i--)
                {
                    if ((int)this.eventList[i].time == (int)elapsedCount)
                    {
                        this.eventQueue.Enqueue(this.eventList[i]);
                    }
                }

                // Activates the guest skill once the limit minus GameProgress.RemainCount reaches
                // 5, unless the guest UI is already active.
                if (!GameMainManager.GetInstance().GuestUIController.IsActive && Puzzle.limit_count - this.GameProgress.RemainCount >= 5L)
                {
                    GameMainManager.GetInstance().GuestUIController.ActivateSkill();
                }

                this.turnInidicator.UpdateCount();
            }
        }

        /// <summary>
        /// ステージに紐ずくミッションから現在のセルに該当するものを検索し、取得する
        /// </summary>
        public Mission IsTargetMissionCell(CellController cell)
        {
            // Stays null when a default cell's colour has no matching case or when no mission of
            // the looked-up type is in missionDict.
            var item = new KeyValuePair<Mission, bool>?();
            switch (cell.behaviourType)
            {
                case CellController.CellType.Default:
                    switch (cell.colorType)
                    {
                        case ColorType.Red:
                            item = this.FindMissionTargetFromType(MissionType.REMOVERED);
                            break;
                        case ColorType.Green:
                            item = this.FindMissionTargetFromType(MissionType.REMOVEGREEN);
                            break;
                        case ColorType.Blue:
                            item = this.FindMissionTargetFromType(MissionType.REMOVEBLUE);
                            break;
                        case ColorType.Yellow:
                            item = this.FindMissionTargetFromType(MissionType.REMOVEYELLOW);
                            break;
                        case ColorType.Purple:
                            item = this.FindMissionTargetFromType(MissionType.REMOVEPURPLE);
                            break;
                    }
                    break;
                case CellController.CellType.Chest:
                    item = this.FindMissionTargetFromType(MissionType.GETCHEST);
                    break;
                default:
                    item = this.FindMissionTargetFromType((long)(17 + (int)cell.behaviourType));
                    break;
            }

            // Missions already met give null, so cells stop counting toward them. Only one mission
            // per type is ever considered.
            if (item == null || item.Value.Value == true)
            {
                return null;
            }

            return item.Value.Key;
        }

        /// <summary>
        /// Forwards the enum as a long so it can be compared with mission_type values.
        /// </summary>
        private KeyValuePair<Mission, bool>? FindMissionTargetFromType(MissionType type)
        {
            return this.FindMissionTargetFromType((long)type);
        }

        /// <summary>
        /// Scans missionDict and returns the first entry whose type matches, or null when none
        /// does. If several missions share a type, whichever the enumeration reaches first is
        /// returned.
        /// </summary>
        private KeyValuePair<Mission, bool>? FindMissionTargetFromType(long type)
        {
            foreach (var item in this.missionDict)
            {
                if (item.Key.mission_type == type)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 限界点でとどまっているゲームを再開させる
        /// </summary>
        public void RetryGame()
        {
            // ContinueCount is added as taps or as seconds, depending on the limit type, and the
            // indicator is refreshed to match.
            if (GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT)
            {
                this.GameProgress.RemainTapCount += GameMainManager.GetInstance().ContinueCount;
                this.RemainTurnIndicator.UpdateCount();
            }
            else
            {
                this.GameProgress.RemainTime += GameMainManager.GetInstance().ContinueCount;
                this.RemainTurnIndicator.UpdateTime();
            }

            // Leaving pinch mode lets UpdateTime or UpdateCount turn it on again if the new amount
            // runs low.
            GameMainManager.GetInstance().SpineStageController.PlayIdleAnimationToAll();
            GameMainManager.GetInstance().SpineStageController.IsPinchMode = false;

            // Every count-down cell on the disc is told about the continue. The cast expects cells
            // of that type to carry a CountDownCellBehaviour.
            var countDownCells = GameMainManager.GetInstance().DiscController.cellList.Where(arg => arg.behaviourType == CellController.CellType.CountDown);
            foreach (var cell in countDownCells)
            {
                (cell.Behaviour as CountDownCellBehaviour).OnContinue();
            }
        }

        /// <summary>
        /// Sums the scores of the active unit's cards of the given colour; for example, two red
        /// cards worth 300 and 450 give 750 for Red. Without stored data or a user it returns 100
        /// and caches nothing.
        /// </summary>
        public int GetScoreFromColor(ColorType color)
        {
            if (UserService.StoredData == null || UserService.User == null)
            {
                return 100;
            }

            int get = 0;
            // The first call for each colour fixes its value for the rest of this object's life.
            if (!this.scoreCache.ContainsKey(color))
            {
                var activeUnit = UnitService.GetActiveUnit();
                foreach (var id in UnitService.GetUnitCardIdList(activeUnit))
                {
                    var card = CardService.GetCardFromId(id);
                    if (card != null)
                    {
                        if (MasterUtil.GetColorTypeFromCard(card) == color)
                        {
                            get += this.GetScoreFromCard(card);
                        }
                    }
                }

                this.scoreCache.Add(color, get);
            }

            return this.scoreCache[color];
        }

        /// <summary>
        /// BaseScoreを初期化する。
        /// AddSwipeScoreの代わりに呼んでください。
        /// </summary>
        public void InitializebaseScore()
        {
            // Starts a new combo chain, after which swipe points build up in lastBaseScore for
            // AddComboScore.
            this.lastBaseScore = 0;
        }

        /// <summary>
        /// スワイプ得点を追加する。
        /// </summary>
        public int AddSwipeScore(ColorType color, int count, int level2 = 0, int level3 = 0)
        {
            // The swipe formula is floor(get^swipeA * count^swipeB / swipeC + 50*level2 +
            // 100*level3). For example, get 100, swipeA 1, count 4, swipeB 1 and swipeC 4 with no
            // levels give 100, which passive skills then adjust.
            int get = this.GetScoreFromColor(color);

            // スワイプ計算
            var baseScore = Mathf.FloorToInt(Mathf.Pow(get, this.constant_swipeA) * Mathf.Pow(count, this.constant_swipeB) / this.constant_swipeC + (50 * level2) + (100 * level3));
            // スキル補正
            this.ApplySwipePassiveSkill(ref baseScore);
            // Points after passive skills go both into the running total and into the base for the
            // next combo bonus.
            this.lastBaseScore += baseScore;
            this.AddScore(Mathf.FloorToInt(baseScore));
            return baseScore;
        }

        /// <summary>
        /// コンボ得点を追加する。
        /// </summary>
        public int AddComboScore(int comboCount)
        {
            // The base is lastBaseScore * comboCount^comboA / comboB, multiplied by a tier
            // constant: comboC below 10, comboD for 10 to 14, comboE for 15 to 19, comboF for 20
            // to 21 and comboG from 22. For example, base 200, combo 12, comboA 1 and comboB 10
            // give 240, then times comboD.
            float baseScore = this.lastBaseScore * Mathf.Pow(comboCount, this.constant_comboA) / this.constant_comboB;

            // コンボ計算
            int score = 0;
            if (comboCount < 10)
            {
                score = Mathf.FloorToInt(baseScore * this.constant_comboC);
            }
            else if (comboCount < 15)
            {
                score = Mathf.FloorToInt(baseScore * this.constant_comboD);
            }
            else if (comboCount < 20)
            {
                score = Mathf.FloorToInt(baseScore * this.constant_comboE);
            }
            else if (comboCount <= 21)
            {
                score = Mathf.FloorToInt(baseScore * this.constant_comboF);
            }
            else
            {
                score = Mathf.FloorToInt(baseScore * this.constant_comboG);
            }

            // スキル補正
            this.ApplyComboPassiveSkill(ref score);

            // Unlike swipes and skills, combo points get only a flat passive bonus and no rate
            // bonus.
            this.AddScore(score);
            return score;
        }

        /// <summary>
        /// スキル得点を追加する。
        /// </summary>
        public int AddSkillScore(int count, long eraseScore)
        {
            // floor(eraseScore^skillA * count^skillB / skillC), followed by the passive value
            // bonus and then the rate bonus.
            int score = Mathf.FloorToInt(Mathf.Pow(eraseScore, this.constant_skillA) * Mathf.Pow(count, this.constant_skillB) / this.constant_skillC);
            // スキル補正
            this.ApplySkillPassiveSkill(ref score);

            // Replaces lastBaseScore instead of adding to it, so a following combo scales from
            // this skill's points alone.
            this.lastBaseScore = score;
            this.AddScore(Mathf.FloorToInt(score));
            return Mathf.FloorToInt(score);
        }

        /// <summary>
        /// 残り回数を追加する
        /// </summary>
        public IEnumerator AddRemainCount(int count)
        {
            // Runs as a coroutine: the taps and the indicator update at once, then the effect
            // shows for two seconds. Taps are added whatever the limit type.
            GameProgress.RemainTapCount += count;

            this.RemainTurnIndicator.UpdateCount();

            this.addCountEffect.SetActive(true);

            yield return YieldCache.WaitForSeconds(2f);

            this.addCountEffect.SetActive(false);
        }

        /// <summary>
        /// 残り時間を追加する
        /// </summary>
        public IEnumerator AddRemainTime(int time)
        {
            // Same pattern as AddRemainCount, but it adds seconds to the remaining time.
            GameProgress.RemainTime += time;

            this.RemainTurnIndicator.UpdateTime();

            this.addCountEffect.SetActive(true);

            yield return YieldCache.WaitForSeconds(2f);

            this.addCountEffect.SetActive(false);
        }

        /// <summary>
        /// スワイプスキル補正
        /// </summary>
        private void ApplySwipePassiveSkill(ref int baseScore)
        {
            // The flat bonus is applied before the rate, so the rate also multiplies the flat
            // bonus; for example, 100 with +20 and a rate of 0.5 gives 180.
            this.ApplyPassiveSkill(ref baseScore, PassiveSkillType.SwipeScoreUpValue);
            this.ApplyPassiveSkill(ref baseScore, PassiveSkillType.SwipeScoreUpRate);
        }

        /// <summary>
        /// コンボスキル補正
        /// </summary>
        private void ApplyComboPassiveSkill(ref int baseScore)
        {
            // Only the flat combo bonus is applied.
            this.ApplyPassiveSkill(ref baseScore, PassiveSkillType.ComboScoreUpValue);
        }

        /// <summary>
        /// スキルスコアスキル補正
        /// </summary>
        private void ApplySkillPassiveSkill(ref int baseScore)
        {
            // Same order as the swipe bonuses: flat value first, then rate.
            this.ApplyPassiveSkill(ref baseScore, PassiveSkillType.SkillScoreUpValue);
            this.ApplyPassiveSkill(ref baseScore, PassiveSkillType.SkillScoreUpRate);
        }

        /// <summary>
        /// クリア果実補正
        /// </summary>
        public int ApplyStageClearPassiveSkill()
        {
            // Applies the clear-time score skills to the final score, caps it and returns the
            // gain. For example, a score of 1000 with +100 and a rate of 0.5 becomes 1650 and
            // returns 650.
            int baseScore = this.progress.Score;
            int score = baseScore;
            this.ApplyPassiveSkill(ref score, PassiveSkillType.GainScoreValue, false, true);
            this.ApplyPassiveSkill(ref score, PassiveSkillType.GainScoreRate, false, true);
            this.progress.Score = Mathf.Min(score, ScoreMaxValue);
            return this.progress.Score - baseScore;
        }
        
        /// <summary>
        /// PassiveSkillを調べて、実際にかけられるタイプの場合は実行する
        /// </summary>
        private void ApplyPassiveSkill(ref int baseScore, PassiveSkillType type, bool atStart = false, bool atClear = false)
        {
            // Sums the values of all matching skills and ignores values that do not parse as a
            // float. Value-type skills add the floored sum; the rest treat it as a rate, so a sum
            // of 0.25 multiplies by 1.25. With no matching skills the score is unchanged.
            float rate = 0f;
            var skills = this.PassiveSkillManager.GetPassiveSkillsFromType(type, atStart, atClear);
            foreach (var item in skills)
            {
                float value = 0f;
                if (float.TryParse(item.value, out value))
                {
                    rate += value;
                }
            }

            if (this.IsValueTypePassiveSkill(type))
            {
                baseScore = baseScore + Mathf.FloorToInt(rate);
            }
            else
            {
                rate += 1f;
                baseScore = Mathf.FloorToInt(baseScore * rate);
            }
        }

        /// <summary>
        /// Types listed here are flat additions; every other type is applied as a multiplier by
        /// ApplyPassiveSkill.
        /// </summary>
        private bool IsValueTypePassiveSkill(PassiveSkillType type)
        {
            switch (type)
            {
                case PassiveSkillType.SwipeScoreUpValue:
                case PassiveSkillType.ComboScoreUpValue:
                case PassiveSkillType.SkillScoreUpValue:
                case PassiveSkillType.GainScoreValue:
                case PassiveSkillType.AddCardExpValue:
                case PassiveSkillType.AddLeafValue:
                    return true;
                default:
                    return false;
            }
        }

        public void AddBonusScore(ColorType color)
        {
            // Without stored data the bonus is a fixed 20. Otherwise it is a fifth of the colour
            // score using integer division, so 750 gives 150.
            if (UserService.StoredData == null)
            {
                AddScore(20);
            }
            else
            {
                AddScore(GetScoreFromColor(color) / 5);
            }
        }

        /// <summary>
        /// スコアを加算する。
        /// </summary>
        public void AddScore(int score)
        {
            // Every score change ends here, so the UI always shows the capped total.
            GameProgress.Score = Mathf.Min(GameProgress.Score + score, ScoreMaxValue);
            scoreUIController.UpdateScore();
        }

        public int GetScoreRank()
        {
            // Thresholds are checked from highest to lowest, so the first one reached wins; a
            // score below rank_score_c gives INVALID.
            if (GameProgress.Score >= Stage.rank_score_s)
            {
                return (int)ScoreRank.S_30000;
            }
            else if (GameProgress.Score >= Stage.rank_score_a)
            {
                return (int)ScoreRank.A_20000;
            }
            else if (GameProgress.Score >= Stage.rank_score_b)
            {
                return (int)ScoreRank.B_10000;
            }
            else if (GameProgress.Score >= Stage.rank_score_c)
            {
                return (int)ScoreRank.C_5000;
            }
            else
            {
                return (int)ScoreRank.INVALID;
            }
        }

        /// <summary>
        /// ハイスコアを登録する。
        /// False = ハイスコア更新無し,True = ハイスコア更新有り
        /// </summary>
        public bool UpdateHighScore()
        {
            // Nothing is saved here. It returns true only when the current score beats the saved
            // score for this stage in Default games, or for its encore in Encore games. With no
            // saved record, or any other game type, it returns false.
            long stageID = GameMainManager.GetInstance().StageManager.Stage.id;

            if (GameMainManager.GetInstance().GameType == GameType.Default)
            {
                var s = UserService.StoredData.stage.FirstOrDefault(arg => arg.stage_id == stageID);
                if (s != null)
                {
                    if (s.score < GameProgress.Score)
                    {
                        return true;
                    }
                }                
            }
            else if (GameMainManager.GetInstance().GameType == GameType.Encore)
            {
                var e = UserService.StoredData.encore.FirstOrDefault(
                            arg => arg.encore_id == MasterUtil.GetEncoreFromStage(Stage).id);

                if (e != null && e.score < GameProgress.Score)
                {
                    return true;
                }
            }

            return false;
        }

        public string GetMissionProgressText(Mission mission)
        {
            // Chain, chest and combo missions format a localized term with their target. Removal
            // missions show remaining/target floored at 0; for example, target 30 with 12 removed
            // shows 18/30. Types not listed give an empty string.
            string text = string.Empty;
            string key = string.Empty;

            switch (MasterUtil.ConvertMissionType(mission.mission_type))
            {
                case MissionType.CHAINRED:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionEraseIt", out key);
                    text = string.Format(key, mission.mission_value);
                    break;
                case MissionType.CHAINGREEN:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionEraseIt", out key);
                    text = string.Format(key, mission.mission_value);
                    break;
                case MissionType.CHAINBLUE:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionEraseIt", out key);
                    text = string.Format(key, mission.mission_value);
                    break;
                case MissionType.CHAINYELLOW:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionEraseIt", out key);
                    text = string.Format(key, mission.mission_value);
                    break;
                case MissionType.CHAINPURPLE:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionEraseIt", out key);
                    text = string.Format(key, mission.mission_value);
                    break;
                case MissionType.CHAIN:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionEraseIt", out key);
                    text = string.Format(key, mission.mission_value);
                    break;
                case MissionType.GETCHEST:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionDropIt", out key);
                    text = string.Format(key, mission.mission_value);
                    break;
                case MissionType.REACHCOMBO:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionTryTimes", out key);
                    text = string.Format(key, mission.mission_value);
                    break;
                case MissionType.REMOVEAMEBA:
                    LocalizationManager.TryGetTermTranslation("Mission/LabelBriefingDescriptionEraseAll", out key);
                    text = key;
                    break;
                case MissionType.REMOVEGIMMICK_BARRIER:
                    // Gimmick removal counts come from GameProgress, looked up by cell type.
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.GetRemoveGimmickCountFromType(CellController.CellType.Barrier)), mission.mission_value);
                    break;
                case MissionType.REMOVEGIMMICK_BLOCK:
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.GetRemoveGimmickCountFromType(CellController.CellType.Block)), mission.mission_value);
                    break;
                case MissionType.REMOVEGIMMICK_LOCK:
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.GetRemoveGimmickCountFromType(CellController.CellType.Lock)), mission.mission_value);
                    break;
                case MissionType.REMOVEGIMMICK_OBSTACLE:
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.GetRemoveGimmickCountFromType(CellController.CellType.Obstacle)), mission.mission_value);
                    break;
                case MissionType.REMOVEBLUE:
                    // The removal cases index PokeCount by colour: 0 red, 1 green, 2 blue, 3
                    // yellow and 4 purple.
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[2]), mission.mission_value);
                    break;
                case MissionType.REMOVEGREEN:
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[1]), mission.mission_value);
                    break;
                case MissionType.REMOVEPURPLE:
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[4]), mission.mission_value);
                    break;
                case MissionType.REMOVERED:
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[0]), mission.mission_value);
                    break;
                case MissionType.REMOVEYELLOW:
                    text = string.Format("{0}/{1}", Mathf.Max(0, (int)mission.mission_value - GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[3]), mission.mission_value);
                    break;
            }
            return text;
        }

        public Puzzle DebugGeneratePuzzle()
        {
            // Builds a tap-count puzzle with a limit of 20. It has one default cell of random
            // colour for each position AffectCells visits, and three missions with types from
            // Next(2, 6) and integer targets from 20 to 29.
            Puzzle info = new Puzzle();
            GameMainManager.GetInstance().DiscGridController.AffectCells((x, y) =>
            {
                info.cell_list.Add(new CellInfo()
                {
                    cell_type = (long)CellController.CellType.Default,
                    color_type = (long)GameMainManager.GetInstance().DiscController.GetRandomColor(),
                    param1 = 0,
                    param2 = 0,
                    param3 = 0,
                });
            });

            for (int i = 0; i < 3; i++)
            {
                Mission mission = new Mission
                {
                    mission_type = RandXorShift.Instance.Game.Next(2, 6),
                    mission_value = UnityEngine.Random.Range(20, 30),
                };
                info.mission_list.Add(mission);
            }

            info.limit_type = (long)LimitType.POKECOUNT;
            info.limit_count = 20;

            return info;
        }
    }
}
