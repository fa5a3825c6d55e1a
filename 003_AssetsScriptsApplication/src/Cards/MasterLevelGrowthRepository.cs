/*
 * Builds a table once, at construction, that maps each growth group id to a
 * MasterLevelGrowthGroup. Each group holds its rows sorted by ascending Level. GetGroupById reads
 * only from that table.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Cards
{
    public class MasterLevelGrowthRepository : IMasterLevelGrowthRepository
    {
        public MasterLevelGrowthRepository()
        {
            all = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.LevelGrowth>()
                .Select(MasterLevelGrowth.From)
                .GroupBy(x => x.GroupId, x => x)
                .ToDictionary(x => x.Key,
                              x => new MasterLevelGrowthGroup(x.Key,
                                                              new System.Collections.ObjectModel.ReadOnlyCollection<MasterLevelGrowth>(x.OrderBy(y => y.Level).ToArray())
                                                             )
                             );
        }

        public MasterLevelGrowthGroup GetGroupById(long groupId)
        {
            // An unknown group id returns one shared group made with the parameterless
            // constructor, rather than null or an exception.
            return all.ContainsKey(groupId) ? all[groupId] : emptyGroup;
        }

        private readonly IDictionary<long, MasterLevelGrowthGroup> all;
        private static readonly MasterLevelGrowthGroup emptyGroup = new MasterLevelGrowthGroup();
    }
}
