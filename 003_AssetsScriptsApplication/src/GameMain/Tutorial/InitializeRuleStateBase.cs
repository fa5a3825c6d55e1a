/*
 * Sets up a tutorial round: loads stage data, builds the grid, camera and stage scene, then
 * initializes skills, unit cards, voices, tutorial canvas, guests, missions and the cell layout
 * before showing the round-start text. The two coroutines run one after the other, the second
 * started at the end of the first. Subclasses choose the tutorial step through TutorialIndex and
 * begin their own flow in StartFirstState, which runs only after the round-start animation
 * completes.
 */
using System.Collections;
using Assets.Scripts.Application.GameMain.State;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
    public class InitializeRuleStateBase : TutorialStateBase
    {
        public InitializeRuleStateBase() { }

        /// <summary>
        /// Defaults to 1 and is passed to InitializeTutorialIndex once the cells are placed.
        /// </summary>
        protected virtual int TutorialIndex
        {
            get { return 1; }
        }

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            StartCoroutine(LoadStageRoutine());
        }

        IEnumerator LoadStageRoutine()
        {
            GameMainManager.GetInstance().RootState.ToggleBackgroundSwipe(false);
            // Loading comes first because Round and Puzzle are read right after.
            GameMainManager.GetInstance().StageManager.LoadStage();
            GameMainManager.GetInstance().StageManager.LoadStatus();

            // A round type of 1 marks a lesson, which changes the grid setup, the camera clips and
            // the stage scene.
            var isLesson = GameMainManager.GetInstance().StageManager.Round.type == 1;
            GameMainManager.GetInstance().DiscGridController.InitializeGrid(DiscGridController.GetBoardSizeFromPuzzle(GameMainManager.GetInstance().StageManager.Puzzle), isLesson);

            FindObjectOfType<SpineStageCameraController>().InitializeClipNames(!isLesson);

            FindObjectOfType<Assets.Scripts.Application.GameMain.State.StageCameraState>().StartCameraAnimation();
            // The background id is padded to four digits after the prefix, so background 12 gives
            // "1500000012".
            var stageName = string.Format("150000{0:D4}",
                GameMainManager.GetInstance().StageManager.Round.background);
            var profile = GameMainManager.GetInstance().StageManager.Round.profile;

            yield return StartCoroutine(GameMainManager.GetInstance().SpineStageController.InitializeStageAndCharacter(stageName, profile, isLesson));

            GameMainManager.GetInstance().DiscGridController.DisableGridLayoutOfBG();

            GameMainManager.GetInstance().StageManager.RemainTurnIndicator.Initialize();
            // Started without waiting, so LoadStageRoutine ends here.
            StartCoroutine(PopDiscRoutine());
        }

        IEnumerator PopDiscRoutine()
        {
            GameMainManager.GetInstance().StageManager.LoadPassiveSkill();
            GameMainManager.GetInstance().UnitUIManager.InitializeUnitCards();
            GameMainManager.GetInstance().GameMainAudioManager.InitializeinterludeVoice();
            GameMainManager.GetInstance().GameMainAudioManager.RandomizeInterludeVoice();

            GameMainManager.GetInstance().InitializeTutorialCanvas();
            yield return TutorialCanvasController.InitializeTutorialCanvas();
            yield return StartCoroutine(GameMainManager.GetInstance().GuestUIController.InitializeGuestRoutine());
            GameMainManager.GetInstance()
                .MissionBoardController.InitializeMissionList(
                    GameMainManager.GetInstance().StageManager.Puzzle.mission_list);

            // Cells are placed only after guests and missions are ready, and the load mask is
            // hidden after that.
            this.Initialize();
            (GetRootStateMachine() as GameMainState).ToggleInitialLoadMask(false);
            GameMainManager.GetInstance().TextAnimationController.ShowRoundStart(() =>
            {
                GameMainManager.GetInstance().DiscGridController.ToggleBGCameraMode(true);
                // Runs inside the callback, after the round-start text, with background camera
                // mode already on.
                StartFirstState();

            });
        }

        private void Initialize()
        {
            GameMainManager.GetInstance().DiscController.InitializeWeight();
            GameMainManager.GetInstance()
                .DiscController.InitializeStageByCellList(
                    GameMainManager.GetInstance().StageManager.Puzzle.cell_list, false);
            GameMainManager.GetInstance().DiscGridController.InitializeGridLines();

            this.InitializeTutorialIndex(this.TutorialIndex);
        }

        protected virtual void StartFirstState(){}

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
