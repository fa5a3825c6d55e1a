/*
 * An immutable snapshot of the master data for one card, as the shop needs it: ids, attribute,
 * caps, skill and two bonus effects. Empty is the all-default value and stands in when a card
 * cannot be resolved.
 */
using System;
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// A card of the master data as the shop shows it. Empty stands for no card.
	/// </summary>
	public struct MasterCard : IEquatable<MasterCard>
	{
		/// <summary>
		/// Empty has CardId 0, the default MemberId, property id 0 and default members everywhere
		/// else. It is a real value, not null, so callers compare against Empty.
		/// </summary>
		public static readonly MasterCard Empty = new MasterCard();

		private readonly CardId cardId;
		private readonly MemberId memberId;
		private readonly long propertyId;
		private readonly CardAttributes attribute;
		private readonly long maxLevel;
		private readonly long maxPotential;
		private readonly MasterSkill skill;
		private readonly MasterBonusEffect bonusEffect1;
		private readonly MasterBonusEffect bonusEffect2;

		public MasterCard(CardId cardId, MemberId memberId, long propertyId, CardAttributes attribute, long maxLevel, long maxPotential, MasterSkill skill, MasterBonusEffect bonusEffect1, MasterBonusEffect bonusEffect2)
		{
			this.cardId = cardId;
			this.memberId = memberId;
			this.propertyId = propertyId;
			this.attribute = attribute;
			this.maxLevel = maxLevel;
			this.maxPotential = maxPotential;
			this.skill = skill;
			this.bonusEffect1 = bonusEffect1;
			this.bonusEffect2 = bonusEffect2;
		}

		public CardId CardId { get { return cardId; } }
		public MemberId MemberId { get { return memberId; } }
		public long PropertyId { get { return propertyId; } }
		public CardAttributes Attribute { get { return attribute; } }
		public long MaxLevel { get { return maxLevel; } }
		public long MaxPotential { get { return maxPotential; } }
		public MasterSkill Skill { get { return skill; } }
		public MasterBonusEffect BonusEffect1 { get { return bonusEffect1; } }
		public MasterBonusEffect BonusEffect2 { get { return bonusEffect2; } }

		/// <summary>
		/// Equality checks all nine fields, so two snapshots of the same card with different skill
		/// or bonus data are not equal.
		/// </summary>
		public bool Equals(MasterCard other)
		{
			return CardId == other.CardId && MemberId == other.MemberId && PropertyId == other.PropertyId && Attribute == other.Attribute &&
				MaxLevel == other.MaxLevel && MaxPotential == other.MaxPotential && Skill == other.Skill &&
				BonusEffect1 == other.BonusEffect1 && BonusEffect2 == other.BonusEffect2;
		}
		public override bool Equals(object obj) { return obj is MasterCard && ((MasterCard)obj).Equals(this); }
		/// <summary>
		/// The hash uses only CardId and PropertyId. Cards that are equal always share both, so the
		/// hash stays consistent with Equals, though unequal cards with the same ids collide.
		/// </summary>
		public override int GetHashCode() { return CardId.GetHashCode() ^ PropertyId.GetHashCode(); }
		/// <summary>
		/// The text form shows only the two ids, for example "(CardId: 12, PropertyId: 34)".
		/// </summary>
		public override string ToString() { return string.Format("(CardId: {0}, PropertyId: {1})", CardId, PropertyId); }

		public static bool operator ==(MasterCard left, MasterCard right) { return left.Equals(right); }
		public static bool operator !=(MasterCard left, MasterCard right) { return !(left == right); }
	}
}
