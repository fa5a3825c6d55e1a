/*
 * Plays the intimacy display on the dialog passed in and, when it ends, passes the same dialog on
 * to the reward list state.
 */
namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultShowIntimacyState : GameResultStateBase
    {
        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();

            ((ClearRewardDialogController)obj).ShowIntimacyRoutine(() => { ChangeState<GameResultShowRewardListState>(obj); });
        }
    }
}
