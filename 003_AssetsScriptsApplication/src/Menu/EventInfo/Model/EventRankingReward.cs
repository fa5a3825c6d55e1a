/*
 * Wraps a ranking reward entry with one reward-and-bonus pair per reward under its reward id, and
 * builds the rank label.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.Bonus;
using I2.Loc;
using Quanonia;

namespace Assets.Scripts.Application.Menu.EventInfo.Model
{
	public class EventRankingReward
	{
		public readonly FeatureRankingReward rankingReward;

		public readonly List<EventRankingRewardPair> rewardPairs;

		public EventRankingReward(FeatureRankingReward rankingReward)
		{
			var rewardPairs = new List<EventRankingRewardPair>();
			foreach (var reward in MasterUtil.GetRewardsFromId(rankingReward.reward_id))
			{
				rewardPairs.Add(new EventRankingRewardPair(reward));
			}

			this.rankingReward = rankingReward;
			this.rewardPairs = rewardPairs;
		}

		public string GetRankText()
		{
			// For upper 3 and lower 3, the single template gets 3. For upper 1 and lower 10, the
			// range template gets 1 and 10 in that order.
			if (rankingReward.upper == rankingReward.lower)
			{
				return string.Format(LocalizationManager.GetTermTranslation("Event/LabelRankSingle"), rankingReward.upper);
			}
			return string.Format(LocalizationManager.GetTermTranslation("Event/LabelRankRange"), rankingReward.upper, rankingReward.lower);
		}
	}
}
