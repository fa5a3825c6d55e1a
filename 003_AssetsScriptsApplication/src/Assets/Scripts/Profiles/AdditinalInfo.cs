using System;

namespace Assets.Scripts.Profiles
{
    /// <summary>
    /// 解析表示時にラベル名と共に出力する文字(列)。
    /// </summary>
    public struct AdditinalInfo
    {
        /// <summary>
        /// A default(AdditinalInfo) bypasses the constructor and leaves both fields null. That is
        /// why the getters fall back to string.Empty.
        /// </summary>
        private readonly string label;
        private readonly string body;

        /// <summary>
        /// <see cref="AdditinalInfo"/>構造体の新しいインスタンスを
        /// ラベル名とボディの文字列を指定して初期化します。
        /// </summary>
        /// <param name="label">ラベル名。</param>
        /// <param name="body">ボディ。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="label"/>が<c>null</c>参照です。
        /// <paramref name="body"/>が<c>null</c>参照です。</exception>
        public AdditinalInfo(string label, string body)
        {
            // Both strings are rejected up front, so a constructed instance never holds null. An
            // empty string is accepted.
            if (label == null) throw new ArgumentNullException("label");
            if (body == null) throw new ArgumentNullException("body");

            this.label = label;
            this.body = body;
        }

        /// <summary>
        /// ラベル名を取得します。
        /// </summary>
        public string Label { get { return this.label ?? string.Empty; } }
        /// <summary>
        /// ボディの文字列を取得します。
        /// </summary>
        public string Body { get { return this.body ?? string.Empty; } }
    }
}
