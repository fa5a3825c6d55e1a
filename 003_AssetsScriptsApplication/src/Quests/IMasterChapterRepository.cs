/*
 * Contract for reading a quest's master chapters, either all of them or only those selectable at a
 * given moment for the given saved data.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// マスターの章へのアクセスを抽象化するレポジトリ。
    /// </summary>
    public interface IMasterChapterRepository
    {
        IEnumerable<MasterChapter> GetByQuestId(long questId);

        IEnumerable<MasterChapter> GetSelectableChapters(long questId, DateTime dateTime, Proto.StoredData storedData);
    }
}
