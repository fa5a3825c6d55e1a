/*
 * Plays the first-clear reward display on the alter reward dialog passed in; when it ends, an S
 * rank reward sends the dialog straight to the S rank state, otherwise the state waits for a click
 * to move on to the completion state.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultShowInitialClearRewardState : GameResultStateBase
    {
        private AlterClearRewardDialogController alterClearRewardDialogController;
        private bool shown;

        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();

            alterClearRewardDialogController = (AlterClearRewardDialogController)obj;

            alterClearRewardDialogController.ShowInitialClearRewardRoutine(() =>
            {
                if (Service.PuzzleService.PuzzleResult.stage_rank_s_reward.Count > 0)
                {
                    ChangeState<GameResultShowInitialSRankRewardState>(alterClearRewardDialogController);
                }
                else
                {
                    shown = true;
                }
            });
        }

        public void OnMouseDown()
        {
            // Every click skips the running reward display, but the click also plays the sound and
            // advances only after the display has ended with no S rank rewards.
            alterClearRewardDialogController.SkipShowReward();
            if (shown)
            {
                Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
                ChangeState<GameResultCompleteShowAlterRewardState>(alterClearRewardDialogController);
            }
        }
    }
}
