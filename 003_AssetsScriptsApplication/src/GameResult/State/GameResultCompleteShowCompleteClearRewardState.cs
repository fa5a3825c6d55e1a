/*
 * Closes the complete-clear reward step. When the shared puzzle result carries event details, the
 * dialog passed as the state argument is removed, and the event result state follows once removal
 * finishes. Otherwise the result scene completes at once.
 */
using UnityEngine;
using DG.Tweening;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultCompleteShowCompleteClearRewardState : GameResultStateBase
    {
        CompleteClearRewardDialogController completeClearRewardDialogController;

        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();

            // The null check must come before ep_detail is read. The argument is only cast inside
            // this branch, so it goes unused on the other path.
            if (GameResultStateBase.puzzleResult.event_result != null
                && GameResultStateBase.puzzleResult.event_result.ep_detail.Count > 0)
            {

                //Event Info
                completeClearRewardDialogController = (CompleteClearRewardDialogController)obj;
                RectTransform completeClearRewardDialogRect = completeClearRewardDialogController.GetComponent<RectTransform>();

                //ダイアログの削除
                RemoveDialog(completeClearRewardDialogRect, () =>
                {
                    ChangeState<GameResultInitializeEventResultState>();
                });
            }
            else
            {
                CompleteResultScene();
            }
            
        }
    }
}
