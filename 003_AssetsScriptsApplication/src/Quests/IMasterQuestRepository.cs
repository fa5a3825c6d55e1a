/*
 * Contract for looking up a master quest by id, where null means a miss, and for its list type.
 */
namespace Assets.Scripts.Application.Quests
{
    /// <summary>
    /// マスターのクエストへのアクセスを抽象化するレポジトリ。
    /// </summary>
    public interface IMasterQuestRepository
    {
        MasterQuest? FindById(long questId);

        MasterUtil.QuestListType GetListTypeByQuestId(long questId);
    }
}
