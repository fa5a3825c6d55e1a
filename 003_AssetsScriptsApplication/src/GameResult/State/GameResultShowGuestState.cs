/*
 * Plays the guest part of the reward dialog handed over by the previous state, then lets one
 * background click pick the next step: the alter reward state when the result holds first-clear or
 * S rank rewards, else the event result state when the event result has details, else the end of
 * the result scene.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultShowGuestState : GameResultStateBase
    {
        private ClearRewardDialogController rewardDialogController;

        private bool shown;

        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();

            rewardDialogController = (ClearRewardDialogController)obj;
            rewardDialogController.ShowGuestRoutine(() => { shown = true; });
            rewardDialogController.onClickBG = OnClickBG;
        }

        public void OnClickBG()
        {
            // Clicks are ignored until the guest display has finished, and clearing the flag keeps
            // a second click from starting the slide-out or the state change twice.
            if (!shown)
            {
                return;
            }

            shown = false;
            Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
            var result = PuzzleService.PuzzleResult;

            var rectTransform = rewardDialogController.GetComponent<RectTransform>();
            if (        puzzleResult.stage_first_clear_reward.Count > 0
                || puzzleResult.stage_rank_s_reward.Count > 0
            )
            {
                RemoveDialog(rectTransform, () => { ChangeState<GameResultShowAlterRewardState>(); });
            }
            else if (result.event_result != null
                && result.event_result.ep_detail.Count > 0
            )
            {
                RemoveDialog(rectTransform, () => { ChangeState<GameResultInitializeEventResultState>(); });
            }
            else
            {
                CompleteResultScene();
            }
        }
    }
}
