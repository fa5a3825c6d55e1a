/*
 * Shows the experience dialog for the units in the puzzle result. On entry the dialog is activated
 * and filled, every content entry is shifted 1000 units right, and the title bar is scaled open.
 * Once the bar finishes, each unit's entry slides back left in turn, staggered by a fixed delay
 * per index. The last slide's completion moves on to the experience update state.
 */
using UnityEngine;
using DG.Tweening;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultInitializeUnitCardState : GameResultStateBase
    {
        [SerializeField]
        private GameObject titleBar;
        [SerializeField]
        private ExpDialogController expDialog;

        [SerializeField]
        private float titlebarDuration = 0.05f;

        [SerializeField]
        private float expContentDuration = 0.3f;

        [SerializeField]
        private float expContentDelay = 0.05f;


        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            expDialog.gameObject.SetActive(true);

            expDialog.InitializeExp(TextureMakerController);

            //初期値設定
            foreach (var expContent in expDialog.ContentList)
            {
                var expContentRectTransform = expContent.GetComponent<RectTransform>();
                // ShowExpContent undoes this offset by subtracting the same 1000, so the two
                // amounts must stay equal.
                expContentRectTransform.anchoredPosition += Vector2.right * 1000;
            }

            //タイトルバーが広がった後にコンテンツアニメーション
            titleBar.transform.DOScaleY(1, titlebarDuration).OnComplete(() =>
            {
                ShowExpContent();
            });
        }

        private void ShowExpContent()
        {

            // The loop stops one short of the unit count, so the final entry is animated
            // separately below with the completion callback.
            for (int i = 0; i < puzzleResult.unit.Count - 1; i++)
            {
                var expContentRectTransform = expDialog.ContentList[i].GetComponent<RectTransform>();
                Vector2 myPos = expContentRectTransform.anchoredPosition - Vector2.right * 1000;
                expContentRectTransform.DOAnchorPos(myPos, expContentDuration).SetDelay(expContentDelay * i);
            }

            //最後のアニメーションが終わったら次へ
            int coutent_max = puzzleResult.unit.Count - 1;
            // With three units, entries 0 and 1 start after delays of 0 and 1×expContentDelay, and
            // entry 2 starts after 2×expContentDelay. With equal durations, that last entry
            // finishes last and triggers the state change.
            var maxExpContentRectTransform = expDialog.ContentList[coutent_max].GetComponent<RectTransform>();
            Vector2 maxExpContentPos = maxExpContentRectTransform.anchoredPosition - Vector2.right * 1000;
            maxExpContentRectTransform.DOAnchorPos(maxExpContentPos, expContentDuration).OnComplete(() =>
            {
                ChangeState<GameResultUpdateExpState>();
            }).SetDelay(expContentDelay * coutent_max);
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
