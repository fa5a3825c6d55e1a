/*
 * Shows a dialog of messages and calls back the caller once it is finished. Initialize stores the
 * callback and either calls it at once or shows the dialog. If shown, the OK button calls it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// ワールド開放ダイアログクラス。
    /// </summary>
    public class OpenAdventureDialogController : MonoBehaviour
    {
        // ダイアログテキスト
        [SerializeField]
        private Text text;

        // 処理終了時に実行するイベント
        private Action onComplete;

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        /// <param name="onComplete">処理終了時に実行するイベント。</param>
        public void Initialize(System.Action onComplete)
        {
            // Kept so that OnClickOKButton can invoke the same callback later.
            this.onComplete = onComplete;

            // ダイアログを表示する。
            List<string> messageList = new List<string>();

            if(messageList.Count == 0)
            {
                // With no messages, the caller continues at once and the dialog is not activated.
                onComplete();
                return;
            }

            this.gameObject.SetActive(true);
            // Messages are joined one per line, e.g. ["A","B"] becomes "A\nB".
            this.text.text = string.Join("\n", messageList.ToArray());
        }

        /// <summary>
        /// OKのボタンを押した時の処理。
        /// </summary>
        public void OnClickOKButton()
        {
            // Relies on Initialize having set the callback first.
            onComplete();
        }
    }
}
