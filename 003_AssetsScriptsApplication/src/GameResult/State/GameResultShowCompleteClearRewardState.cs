using System.Collections;

namespace Assets.Scripts.Application.GameResult.State
{
    /// <summary>
    /// Shows the chapter perfect rewards one dialog at a time (each closed by its OK button), then
    /// takes the dialog down.
    /// </summary>
    public class GameResultShowCompleteClearRewardState : GameResultStateBase
    {
        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();
            StartCoroutine(ShowRoutine((CompleteClearRewardDialogController)obj));
        }

        private IEnumerator ShowRoutine(CompleteClearRewardDialogController dialog)
        {
            dialog.ShowPerfectClearRewardRoutine();
            while (!dialog.CompleteShowPerfectClearReward)
            {
                yield return YieldCache.WaitForEndOfFrame;
            }

            dialog.Finilize();
            ChangeState<GameResultCompleteShowCompleteClearRewardState>(dialog);
        }
    }
}
