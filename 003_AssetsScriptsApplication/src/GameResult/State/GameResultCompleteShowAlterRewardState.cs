/*
 * Ends the alternate clear-reward step by choosing the next step from the shared puzzle result,
 * with the reward dialog passed as the state argument. Chapter complete or perfect rewards take
 * priority over event results. When neither is present, the result scene finishes without the
 * dialog being removed.
 */
using UnityEngine;
using DG.Tweening;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultCompleteShowAlterRewardState : GameResultStateBase
    {
        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();

            //パネルの削除
            AlterClearRewardDialogController alterClearRewardDialogController = (AlterClearRewardDialogController)obj;
            RectTransform alterClearRewardDialogControllerRect = alterClearRewardDialogController.GetComponent<RectTransform>();
            // Either reward list being non-empty is enough here, and event details are checked
            // only when both lists are empty.
            if (GameResultStateBase.puzzleResult.chapter_complete_reward.Count > 0 || GameResultStateBase.puzzleResult.chapter_perfect_reward.Count > 0 ) {
                RemoveDialog(alterClearRewardDialogControllerRect, () =>
                {
                    //「コンプリートしました！」の表示
                    ChangeState<GameResultShowAllClearRewardState>();
                });
            } else if(GameResultStateBase.puzzleResult.event_result != null
            && GameResultStateBase.puzzleResult.event_result.ep_detail.Count > 0){
                
                RemoveDialog(alterClearRewardDialogControllerRect, () =>
                {
                    ChangeState<GameResultInitializeEventResultState>();
                });
                
            } else {
        		CompleteResultScene();
            }
            
        }
    }
}
