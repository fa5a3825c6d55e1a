/*
 * Opens the result screen by fading the serialized canvas group to full opacity over the
 * configured duration. The player level state starts only from the fade's completion callback.
 */
using UnityEngine;
using DG.Tweening;
using Assets.Scripts.Application.GameResult;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultInitializeTopState : GameResultStateBase
    {
        [SerializeField]
        private CanvasGroup canvasGroup;

        [SerializeField]
        private float duration = 0.05f;
        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            canvasGroup.DOFade(1, duration).OnComplete(()=>
            {
                ChangeState<GameResultInitializePlayerLevelState>();
            });
        }
    }
}
