/*
 * Couples one reward with the bonus that the bonus factory builds from it.
 */
using Assets.Scripts.Application.Bonus;
using Quanonia;

namespace Assets.Scripts.Application.Menu.EventInfo.Model
{
	public class EventRankingRewardPair
	{
		public readonly Reward reward;
		
		public readonly IBonus bonus;

		public EventRankingRewardPair(Reward reward)
		{
			this.reward = reward;
			bonus = Bonus.Factory.Create(reward);
		}
	}
}
