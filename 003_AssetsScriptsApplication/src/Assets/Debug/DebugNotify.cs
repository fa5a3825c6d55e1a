namespace Assets
{
    using Assets.Scripts.Application.DesignPattern;
    using UnityEngine;

    /// <summary>
    /// デバッグ用通知文を登録するクラス
    /// </summary>
    public class DebugNotify : Singleton<DebugNotify>
    {
        /// <summary> 通知文 </summary>
        string message = string.Empty;

        /// <summary>
        /// デバッグ用通知の色タイプ
        /// </summary>
        public enum Color
        {
            /// <summary>
            /// デフォルト色
            /// </summary>
            Default = 0,

            /// <summary>
            /// 黄色
            /// </summary>
            Yellow,

            /// <summary>
            /// 赤色
            /// </summary>
            Red,
        }

        /// <summary>
        /// 通知メッセージを追加
        /// </summary>
        /// <param name="message">メッセージ</param>
        public void Add(string message, Color color = Color.Default)
        {
        }

        /// <summary>
        /// 通知メッセージを取得
        /// </summary>
        /// <returns>通知メッセージ</returns>
        public string Get()
        {
            // The message starts as an empty string, so callers get "" rather than null when
            // nothing is stored.
            return this.message;
        }
    }
}
