/*
 * Caches reward sequences by reward id, building each from the rewards MasterUtil returns on first
 * request and returning the same instance afterwards.
 */
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application.Rewards
{
    public class MasterRewardRepository : IMasterRewardRepository
    {
        /// <summary>
        /// Holds one entry per distinct reward id requested, with no removal.
        /// </summary>
        private readonly IDictionary<long, MasterRewardSequence> cachedSequences = new Dictionary<long, MasterRewardSequence>();

        public MasterRewardSequence GetSequenceByRewardId(long rewardId)
        {
            // already cached.
            if (this.cachedSequences.ContainsKey(rewardId))
            {
                return this.cachedSequences[rewardId];
            }

            // initialize reward sequence if the request rewardId does not cached sequence
            this.cachedSequences[rewardId] = new MasterRewardSequence(rewardId, MasterUtil.GetRewardsFromId(rewardId).ToArray());
            // Recursing after storing takes the cached branch, so this returns the sequence just
            // stored.
            return this.GetSequenceByRewardId(rewardId);
        }
    }
}
