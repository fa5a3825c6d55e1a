/*
 * Contract for turning date-and-time text into a DateTime.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;

    /// <summary>
    /// 日時文字列を解析する。
    /// </summary>
    public interface IDateTimeParser
    {
        DateTime Parse(string source);
    }
}
