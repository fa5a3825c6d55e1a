/*
 * Builds passive skill data lazily. The first request for a skill id converts the rows from
 * MasterUtil.GetPassiveSkillList into steps and stores the result in an instance dictionary, which
 * later requests read. Entries are never removed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using System.Collections;

namespace Assets.Scripts.Application.Cards
{
    public class MasterPassiveSkillRepository : IMasterPassiveSkillRepository
    {
        private readonly IDictionary<long, MasterPassiveSkill> cache = new Dictionary<long, MasterPassiveSkill>();

        public MasterPassiveSkillRepository()
        {
        }

        public MasterPassiveSkill GetBySkillId(long skillId)
        {
            if (cache.ContainsKey(skillId))
            {
                return cache[skillId];
            }

            // If the list comes back empty, the skill is still cached, with no steps.
            cache[skillId] = new MasterPassiveSkill(skillId,
                                                    new ReadOnlyCollection<MasterPassiveSkillStep>(MasterUtil.GetPassiveSkillList(skillId)
                                                                                                             .Select(MasterPassiveSkillStep.From)
                                                                                                             .ToArray())
                                                   ); 

            // The recursive call finds the entry just stored and returns it through the cached
            // branch.
            return GetBySkillId(skillId);
        }
    }
}
