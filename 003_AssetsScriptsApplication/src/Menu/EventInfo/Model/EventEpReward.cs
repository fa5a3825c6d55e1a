/*
 * Pairs an ep reward entry with its reward, a bonus built from it and the ep at creation time.
 */
using Assets.Scripts.Application.Bonus;
using Quanonia;

namespace Assets.Scripts.Application.Menu.EventInfo.Model
{
	public class EventEpReward
	{
		public readonly FeatureEpReward epReward;

		public readonly Reward reward;

		public readonly IBonus bonus;

		public readonly long currentEp;
		
		public EventEpReward(FeatureEpReward epReward, long ep)
		{
			var reward = MasterUtil.GetRewardFromId(epReward.reward_id);
			this.epReward = epReward;
			this.reward = reward;
			bonus = Bonus.Factory.Create(reward);
			currentEp = ep;
		}

		public bool IsGet()
		{
			// Inclusive: ep 1000 against a threshold of 1000 counts as got.
			return currentEp >= epReward.ep;
		}
	}
}
