using Assets.Scripts.Application.Cri;

namespace Assets.Scripts.Application.GameResult.State
{
    /// <summary>
    /// Reveals the S-rank rewards of the dialog; a tap skips the reveal, and a tap after it ends
    /// moves on.
    /// </summary>
    public class GameResultShowInitialSRankRewardState : GameResultStateBase
    {
        private AlterClearRewardDialogController alterClearRewardDialogController;
        private bool shown;

        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();
            alterClearRewardDialogController = (AlterClearRewardDialogController)obj;
            alterClearRewardDialogController.ShowSRankClearRewardRoutine(() => { shown = true; });
        }

        public void OnMouseDown()
        {
            alterClearRewardDialogController.SkipShowReward();
            if (shown)
            {
                Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
                ChangeState<GameResultCompleteShowAlterRewardState>(alterClearRewardDialogController);
            }
        }
    }
}
