/*
 * Contract for reading one chapter's time terms from the master, by chapter id, as a read-only
 * list.
 */
namespace Assets.Scripts.Application.Quests
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// マスターの章時間帯へのアクセスを抽象化するレポジトリ。
    /// </summary>
    public interface IMasterChapterTermRepository
    {
        ReadOnlyCollection<MasterChapterTerm> GetByChapterId(long chapterId);
    }
}
