namespace Assets.Scripts.Application.GameResult.State
{
    /// <summary>
    /// Reveals the reward icons of the clear dialog, then hands the same dialog to the guest step.
    /// A tap skips the reveal.
    /// </summary>
    public class GameResultShowRewardListState : GameResultStateBase
    {
        private ClearRewardDialogController rewardDialogController;

        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();
            rewardDialogController = (ClearRewardDialogController)obj;
            rewardDialogController.ShowRewardRoutine(() => { ChangeState<GameResultShowGuestState>(rewardDialogController); });
        }

        public void OnMouseDown()
        {
            rewardDialogController.SkipReward();
        }
    }
}
