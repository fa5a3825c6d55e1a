using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
    /// <summary>
    /// Creates the first-clear and S-rank reward dialog under root and shows its first section:
    /// the first-clear rewards when there are any, else the S-rank rewards.
    /// </summary>
    public class GameResultShowAlterRewardState : GameResultStateBase
    {
        [SerializeField]
        private Transform root;

        [SerializeField]
        private AlterClearRewardDialogController alterClearRewardDialogController;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            var alterClearRewardDialog = Instantiate(alterClearRewardDialogController);
            alterClearRewardDialog.transform.SetParent(root);
            alterClearRewardDialog.transform.localScale = Vector3.one;
            alterClearRewardDialog.transform.localPosition = Vector3.zero;
            alterClearRewardDialog.gameObject.SetActive(true);
            alterClearRewardDialog.Initialize(TextureMakerController, puzzleResult);
            if (puzzleResult.stage_first_clear_reward.Count > 0)
            {
                ChangeState<GameResultShowInitialClearRewardState>(alterClearRewardDialog);
            }
            else
            {
                ChangeState<GameResultShowInitialSRankRewardState>(alterClearRewardDialog);
            }
        }
    }
}
