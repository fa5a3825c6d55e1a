using System.Collections;

namespace Assets.Scripts.Application.GameResult.State
{
    /// <summary>
    /// Shows the chapter completion rewards one dialog at a time (each closed by its OK button),
    /// then the perfect rewards when there are any.
    /// </summary>
    public class GameResultShowChapterClearRewardState : GameResultStateBase
    {
        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();
            StartCoroutine(ShowRoutine((CompleteClearRewardDialogController)obj));
        }

        private IEnumerator ShowRoutine(CompleteClearRewardDialogController dialog)
        {
            dialog.ShowChapterCompleteRewardRoutine();
            while (!dialog.CompleteShowChapterCompleteReward)
            {
                yield return YieldCache.WaitForEndOfFrame;
            }

            if (puzzleResult.chapter_perfect_reward.Count > 0)
            {
                ChangeState<GameResultShowCompleteClearRewardState>(dialog);
            }
            else
            {
                dialog.Finilize();
                ChangeState<GameResultCompleteShowCompleteClearRewardState>(dialog);
            }
        }
    }
}
