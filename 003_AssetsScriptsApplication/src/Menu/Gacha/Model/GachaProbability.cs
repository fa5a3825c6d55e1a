using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Gacha.Model
{
	/// <summary>
	/// The chance of one card of a lineup: its group's share of the gacha's group weights times its
	/// share of its group's card weights. Without group weights the lineup is one group.
	/// </summary>
	public class GachaProbability
	{
		public readonly Quanonia.Card card;
		public readonly float rate;

		private GachaProbability(Quanonia.Card card, float rate)
		{
			this.card = card;
			this.rate = rate;
		}

		public static List<GachaProbability> Calc(Quanonia.Gacha master, List<Quanonia.GachaLineup> lineups)
		{
			var groupWeights = MasterCacher.Instance.GetMaster<Quanonia.GachaGroupWeight>()
				.Where(x => x.gacha_id == master.id)
				.ToDictionary(x => x.group_id, x => (float)x.weight);
			var totalGroupWeight = groupWeights.Values.Sum();
			return lineups
				.GroupBy(x => x.group_id)
				.SelectMany(group =>
				{
					float groupWeight;
					var groupRate = totalGroupWeight > 0
						? (groupWeights.TryGetValue(group.Key, out groupWeight) ? groupWeight / totalGroupWeight : 0f)
						: 1f;
					var total = (float)(totalGroupWeight > 0 ? group.Sum(x => x.weight) : lineups.Sum(x => x.weight));
					return group.Select(x => new GachaProbability(MasterUtil.GetCardMaster(x.card_id), total > 0 ? groupRate * x.weight / total : 0f));
				})
				.Where(x => x.card != null)
				.ToList();
		}

		/// <summary>
		/// The chances summed by card rarity.
		/// </summary>
		public static Dictionary<int, float> CalcRarity(List<GachaProbability> probabilities)
		{
			return probabilities
				.GroupBy(x => (int)x.card.rarity)
				.ToDictionary(x => x.Key, x => x.Sum(y => y.rate));
		}
	}
}
