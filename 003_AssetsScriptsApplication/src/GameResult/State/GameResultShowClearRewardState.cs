/*
 * Waits for the follow and follower requests to finish, then builds the clear reward dialog under
 * the root transform, fills it from the result data shared through the base class, and hands that
 * dialog to the intimacy state.
 */
using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultShowClearRewardState : GameResultStateBase
    {
        [SerializeField] private ClearRewardDialogController clearRewardDialogController;

        [SerializeField] private Transform root;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            StartCoroutine(InitializeRoutine());
        }

        private IEnumerator InitializeRoutine()
        {
            yield return FriendService.RequestFollows();
            yield return FriendService.RequestFollowers();

            var controllerObj = Instantiate(clearRewardDialogController);
            // SetParent keeps the world transform by default, so scale and local position are
            // reset afterwards to place the copy at the root's origin at normal size.
            controllerObj.transform.SetParent(root);
            controllerObj.transform.localScale = Vector3.one;
            controllerObj.transform.localPosition = Vector3.zero;
            controllerObj.gameObject.SetActive(true);

            controllerObj.InitailizeClearRewardAndIntimacy(TextureMakerController, stage, puzzleResult,
                IsEncoreResult, encore);

            ChangeState<GameResultShowIntimacyState>(controllerObj);
        }
    }
}
