namespace Assets.Scripts.Application.Quests
{
    using System;

    /// <summary>
    /// MasterChapterTerm の拡張メソッドを提供するクラス。
    /// </summary>
    public static class MasterChapterTermExtensions
    {
        /// <summary>
        /// 指定した日時がチャプターの挑戦時間に含まれるか判定する。
        /// </summary>
        /// <param name="chapterTerm">章の挑戦可能時間帯。</param>
        /// <param name="dateTime">挑戦可能か調べる日時。</param>
        /// <returns>挑戦可能な場合は真。そうでなければ偽。</returns>
        public static bool IsMatch(this MasterChapterTerm chapterTerm, DateTime dateTime)
        {
            // Only the Time built from dateTime is tested against the range. The caller, IsOpened,
            // checks the date window and weekday.
            return chapterTerm.Term.Contains(Time.FromDateTime(dateTime));
        }
    }
}
