/*
 * Handles a failed round. On entry it switches on the common dialog camera, disables background
 * swiping, clears the connect lines, stops the character's random movement and runs the Fail
 * post-process event. Test mode only marks the game done. Auto mode retries at once and returns to
 * idle. Normal play shows the fail animation and then opens the continue dialog. OnRetryGame
 * restarts the round, and leaving the state turns the dialog camera back off.
 */
using Assets.Scripts.Application.DesignPattern;
using Dorvatro;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainLevelFailState : StateMachine
    {
        [SerializeField]
        private TextAnimationController animationController;

        [SerializeField]
        private ContinueDialogController continueDialog;

        [SerializeField]
        private ConnectLineManager connectLineManager;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            GameMainManager.GetInstance().ToggleCommonDialogCamera = true;
            GameMainManager.GetInstance().RootState.ToggleBackgroundSwipe(false);
            GameMainManager.GetInstance().DiscController.ConnectLineManager.ClearConnectLine();
            GameMainManager.GetInstance().DiscController.ConnectLineManager.ClearConnectLineOnBackground();
            GameMainManager.GetInstance().SpineStageController.StopRandomMove();
            GameMainManager.GetInstance().SpineStageController.PostProcessEventRunner.RunEventByName(PostProcessorEventType.Fail);

            // Test mode is checked before auto mode, so a stage with both flags set only gets
            // IsGameDone.
            if (Singleton<GameManager>.Instance.GameStageInfo.IsTestMode)
            {
                GameMainManager.GetInstance().IsGameDone = true;
            }
            else
            {
                if (Singleton<GameManager>.Instance.GameStageInfo.IsAutoMode)
                {
                    GameMainManager.GetInstance().StageManager.RetryGame();
                    ChangeState<GameMainIdleState>();
                }
                else
                {
                    // The continue dialog is initialized only after the fail animation has
                    // finished, from its completion callback.
                    animationController.ShowStageFail(() =>
                    {
                        continueDialog.Initialize();
                    });
                }
            }
        }

        public void OnRetryGame()
        {
            connectLineManager.ClearConnectLine();
            GameMainManager.GetInstance().StageManager.RetryGame();
            // Random movement was stopped on entry, so it is restarted before play resumes in
            // idle.
            GameMainManager.GetInstance().SpineStageController.StartRandomMove();
            ChangeState<GameMainIdleState>();
        }

        protected override void OnStateExit()
        {
            // Undoes the camera switch made on entry, whichever path leaves the state.
            GameMainManager.GetInstance().ToggleCommonDialogCamera = false;
            base.OnStateExit();
        }
    }
}
