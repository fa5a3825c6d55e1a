using Assets.Scripts.Application.Cards;
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	public struct MasterBonusEffect : IEquatable<MasterBonusEffect>
	{
		private readonly MasterPassiveSkill passiveSkill;

		private readonly MasterLevelGrowthGroup levelGrowthGroup;

		public MasterPassiveSkill PassiveSkill
		{
			get
			{
				return this.passiveSkill;
			}
		}

		public MasterLevelGrowthGroup LevelGrowthGroup
		{
			get
			{
				return this.levelGrowthGroup;
			}
		}

		public MasterBonusEffect(MasterPassiveSkill passiveSkill, MasterLevelGrowthGroup levelGrowthGroup)
		{
			this.passiveSkill = passiveSkill;
			this.levelGrowthGroup = levelGrowthGroup;
		}

		public bool Equals(MasterBonusEffect other)
		{
			// Uses the == operator of MasterPassiveSkill and MasterLevelGrowthGroup, so equality
			// means whatever those types define as ==.
			return this.passiveSkill == other.passiveSkill && this.levelGrowthGroup == other.levelGrowthGroup;
		}

		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(obj, null))
			{
				return false;
			}
			return obj is MasterBonusEffect && ((MasterBonusEffect)obj).Equals(this);
		}

		public override int GetHashCode()
		{
			// XOR makes the hash symmetric, so swapping the two parts' hash values gives the same
			// hash; Equals still tells them apart.
			return this.passiveSkill.GetHashCode() ^ this.levelGrowthGroup.GetHashCode();
		}

		public override string ToString()
		{
			return $"(PassiveSkill: {this.passiveSkill}, LevelGrowthGroup: {this.levelGrowthGroup})";
		}

		public static bool operator ==(MasterBonusEffect left, MasterBonusEffect right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(MasterBonusEffect left, MasterBonusEffect right)
		{
			return !(left == right);
		}
	}
}
