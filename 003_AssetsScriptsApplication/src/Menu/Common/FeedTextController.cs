/*
 * Scrolls one line of master-data feed text horizontally across a UI area, and when it passes the
 * end it restarts with text fetched afresh. OnInitailize gets the Text component and calls
 * StartFlowText. StartFlowText works out start and end x positions from the text length and font
 * size and launches the moveFeedText coroutine. Both share moveX, moveStartPosX, moveEndPosX and
 * dir. When the coroutine crosses the end, it calls StartFlowText again and stops itself, so each
 * pass is driven by a fresh coroutine.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// フィード文章コントローラー
    /// </summary>
    public class FeedTextController : ControllerBase
    {       
        [SerializeField] private RectTransform rectTransformFeedText;
        /// <summary>
        /// このチェックをつけていると、親オブジェクトサイズを用いて、フィードがスクロールします。
        /// </summary>
        [SerializeField] private bool streachRect;
        /// <summary>
        /// streachRectをチェックしている時にだけ使用
        /// </summary>
        [SerializeField] private RectTransform rectStreachParent;
        /// <summary>
        /// フィードテキストのターゲット
        /// </summary>
        [SerializeField] private MasterUtil.FeedTarget feedTarget;
        private int listNum;
        private UnityEngine.UI.Text feedText;
        /// <summary>
        /// 移動スピード
        /// </summary>
        [SerializeField] private float moveSpeed = 100;
        /// <summary>
        /// 移動時の開始ポジション
        /// </summary>
        [SerializeField] private float startPos = 360f;
        /// <summary>
        /// 移動時の終了ポジション
        /// </summary>
        [SerializeField] private float endPos = -360f;
        private float moveX;
        private float moveStartPosX;
        private float moveEndPosX;

        private bool dir;

        protected override void OnInitailize()
        {                      
            feedText = rectTransformFeedText.gameObject.GetComponent<UnityEngine.UI.Text>();
            StartFlowText();
        }

        void Update()
        {
        }

        /// <summary>
        /// 流れる文章を開始する
        /// </summary>
        private void StartFlowText()
        {
            // feedText is only fetched in OnInitailize, so before initialization nothing may run.
            if (!IsInitialize)
                return;
            StopCoroutine(moveFeedText());
            string text = MasterUtil.GetFeedTextMaster(feedTarget);
            // With no text for this target, the label is hidden and no coroutine starts, so the
            // feed stays stopped until StartFlowText is called again.
            if (string.IsNullOrEmpty(text))
            {
                feedText.gameObject.SetActive(false);
                return;
            }

            feedText.text = text;
            Vector2 pos = rectTransformFeedText.anchoredPosition;
            // A rough half-width of the text, counting each character as fontSize + 1 wide; for 10
            // characters at font size 30 this is 10 * 31 / 2 = 155.
            float adjuster = (feedText.text.Length * (feedText.fontSize + 1)) / 2f;
            if(streachRect && rectStreachParent != null){
                // In stretch mode the run comes from the parent's width. A 720-wide parent and
                // adjuster 155 give 515 to -515, so the text starts and ends outside the parent.
                moveStartPosX = (rectStreachParent.rect.width / 2f) + adjuster;
                moveEndPosX = -(rectStreachParent.rect.width / 2f) - adjuster;
            }else{
                // The start is shifted by +adjuster and the end by -adjuster. With the default 360
                // and -360 and adjuster 250, this runs from 610 to -610.
                moveStartPosX = startPos + adjuster;
                moveEndPosX = endPos - adjuster;
            }
            // moveX keeps the unrounded position so fractional steps add up; only the displayed x
            // is floored.
            moveX = moveStartPosX;
            pos.x = Mathf.Floor(moveStartPosX);
            rectTransformFeedText.localPosition = pos;
            // dir is true when moving toward smaller x. That flips the sign of the step and the
            // end test in moveFeedText.
            dir = moveEndPosX < moveStartPosX;
            StartCoroutine(moveFeedText());
        }

        /// <summary>
        /// 文章を移動させる
        /// </summary>
        /// <returns></returns>        
        private IEnumerator moveFeedText()
        {
            while (true)
            {               
                // Waits one frame first, so the text is shown at the start position before it
                // moves.
                yield return null;
                Vector3 pos = rectTransformFeedText.localPosition;
                // The step uses fixedDeltaTime, not deltaTime, so the distance per frame does not
                // depend on frame time. Speed 100 with a 0.02 fixed step moves 2 units a frame,
                // scaled by the shared TimeScale.
                float move = moveSpeed * Time.fixedDeltaTime * Singleton<TimeScale>.Instance.Scale;
                if (dir)
                {
                    move *= -1f;
                }
                moveX += move;
                pos.x = Mathf.Floor(moveX);
                rectTransformFeedText.localPosition = pos;
                // Tests the floored x against the end; for example, moving left toward -610, it
                // fires once x reaches -611.
                if ((dir && pos.x < moveEndPosX) || (!dir && pos.x > moveEndPosX))
                {
                    //次のフレーズへ
                    StartFlowText();
                    // StartFlowText has already started the next pass, so this coroutine must end
                    // here.
                    yield break;
                }
            }
        }
    }
}
