namespace Assets.Scripts.Application.Quests
{
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Application.DesignPattern;

    /// <summary>
    /// Reads every quest row of the master once, at construction.
    /// </summary>
    public class MasterQuestRepository : IMasterQuestRepository
    {
        private readonly IDictionary<long, MasterQuest> tableByQuestId;

        public MasterQuestRepository()
        {
            this.tableByQuestId = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Quest>().Select(MasterQuest.From).ToDictionary(x => x.QuestId, x => x);
        }

        /// <summary>
        /// An unknown ID gives null.
        /// </summary>
        public MasterQuest? FindById(long questId)
        {
            return this.tableByQuestId.ContainsKey(questId) ? this.tableByQuestId[questId] : default(MasterQuest?);
        }

        /// <summary>
        /// An unknown ID has no chapters to hide, and gives ShowLock.
        /// </summary>
        public MasterUtil.QuestListType GetListTypeByQuestId(long questId)
        {
            var quest = this.FindById(questId);
            return quest.HasValue ? quest.Value.ListType : MasterUtil.QuestListType.ShowLock;
        }
    }
}
