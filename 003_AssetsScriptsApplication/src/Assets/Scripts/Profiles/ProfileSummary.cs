using System;

namespace Assets.Scripts.Profiles
{
    /// <summary>
    /// 読み取り専用のプロファイル情報です。
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public class ProfileSummary
    {
        /// <summary>
        /// Fields are readonly, so the summary can't change after construction.
        /// </summary>
        private readonly ProfileService.Subjects subject;
        private readonly string headline;
        private readonly TimeSpan totalTime;
        private readonly string logBody;

        /// <summary>
        /// <paramref name="subject"/>、<paramref name="headline"/>、
        /// <paramref name="totalTime"/>、<paramref name="logBody"/>で
        /// <see cref="ProfileSummary"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="subject">計測対象。</param>
        /// <param name="headline">見出し。</param>
        /// <param name="totalTime">合計時間。</param>
        /// <param name="logBody">詳細部分の文字列。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="headline"/>または<paramref name="logBody"/>が<c>null</c>参照です。
        /// </exception>
        public ProfileSummary(
            ProfileService.Subjects subject,
            string headline,
            TimeSpan totalTime,
            string logBody)
        {
            // Only the two strings are checked. subject and totalTime are stored as given,
            // including zero or negative spans and undefined enum values.
            if (headline == null) throw new ArgumentNullException("headline");
            if (logBody == null) throw new ArgumentNullException("logBody");

            // Empty strings for headline and logBody are allowed and returned unchanged.
            this.subject = subject;
            this.headline = headline;
            this.totalTime = totalTime;
            this.logBody = logBody;
        }

        /// <summary>
        /// 読み取り専用の<see cref="ProfileService.Subjects"/>を取得します。
        /// </summary>
        public ProfileService.Subjects Subject { get { return this.subject; } }
        /// <summary>
        /// 見出しを取得します。
        /// </summary>
        public string Headline { get { return this.headline; } }
        /// <summary>
        /// 合計時間を取得します。
        /// </summary>
        public TimeSpan TotalTime { get { return this.totalTime; } }
        /// <summary>
        /// 詳細部分の文字列を取得します。
        /// </summary>
        public string LogBody { get { return this.logBody; } }
    }
}
