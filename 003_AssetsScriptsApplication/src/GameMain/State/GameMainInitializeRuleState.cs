/*
 * Sets up a round before any discs are placed, in one coroutine started on entry so that each step
 * sees the results of the one before it. It loads the stage and its status through StageManager,
 * then sizes the disc grid from the puzzle and prepares the camera clips. When the active unit has
 * an empty card slot, it applies the ignore lists on both camera controllers. It then starts the
 * camera animation and waits for the stage background and character to load. Last, it finishes the
 * grid and the remaining-turn indicator and moves to GameMainInitializeDiscState.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.Service;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainInitializeRuleState : StateMachine
    {
        [SerializeField]
        private SpineStageCameraController cameraController;

        [SerializeField]
        private SpineStageCameraController auroraVisionCameraController;

        [SerializeField]
        StageCameraState cameraState;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            StartCoroutine(LoadStageRoutine());
        }

        IEnumerator LoadStageRoutine()
        {
            GameMainManager.GetInstance().StageManager.LoadStage();
            GameMainManager.GetInstance().StageManager.LoadStatus();

            // A round of type 1 is handled as a lesson. The flag feeds the grid setup and the
            // stage and character load, and its inverse picks the clip names on the main camera
            // controller.
            var isLesson = GameMainManager.GetInstance().StageManager.Round.type == 1;
            GameMainManager.GetInstance().DiscGridController.InitializeGrid(DiscGridController.GetBoardSizeFromPuzzle(
                GameMainManager.GetInstance().StageManager.Puzzle), isLesson);
            cameraController.InitializeClipNames(!isLesson);

            // AURORA・VISIONが欠損パーティかどうかをチェックして、masterフィルタをセットする
            GameMainManager.GetInstance().HasFullMember = !UnitService.UnitCardList(UnitService.GetActiveUnit()).Any(arg => arg == null);

            // HasFullMember is false as soon as any card slot of the active unit is null, and only
            // then do both camera controllers apply their ignore lists.
            if (!GameMainManager.GetInstance().HasFullMember)
            {
                cameraController.ApplyIgnoreList();
                auroraVisionCameraController.ApplyIgnoreList();
            }

            cameraState.StartCameraAnimation();

            // The background number is zero-padded to four digits after the fixed prefix, so
            // background 12 gives "1500000012". A value above 9999 prints all of its digits, which
            // makes the name longer.
            var stageName = string.Format("150000{0:D4}", GameMainManager.GetInstance().StageManager.Round.background);
            var profile = GameMainManager.GetInstance().StageManager.Round.profile;
            // The coroutine waits here until the stage and character are initialized, because the
            // grid layout change and the indicator setup below come after it.
            yield return StartCoroutine(GameMainManager.GetInstance().SpineStageController.InitializeStageAndCharacter(stageName, profile, isLesson));
            GameMainManager.GetInstance().DiscGridController.DisableGridLayoutOfBG();

            GameMainManager.GetInstance().StageManager.RemainTurnIndicator.Initialize();

            // Moves on only after every setup step above has completed, because this line is
            // reached only once the awaited stage load returns.
            ChangeState<GameMainInitializeDiscState>();
            yield return 0;
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
