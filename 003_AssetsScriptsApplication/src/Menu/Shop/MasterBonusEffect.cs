/*
 * Pairs a master passive skill with a level growth group and turns them into display steps.
 * GetSteps matches each growth step's Value to a skill step's Level, then yields the growth step's
 * Level as the required level along with that skill step's name and description. Equality, hashing
 * and == compare both parts using those types' own equality.
 */
using Assets.Scripts.Application.Cards;
using System;
using System.Collections.Generic;
using System.Linq;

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

		/// <summary>
		/// One step a growth level: from RequiredLevel of the card on, the passive skill stands at
		/// the level the growth gives, with that level's name and description. Steps whose skill
		/// level the skill does not have are left out.
		/// </summary>
		public IEnumerable<Step> GetSteps()
		{
			// Captured by the lambdas below; the query is lazy, so no matching happens until the
			// caller enumerates the result.
			var skillSteps = this.passiveSkill.Steps;
			return this.levelGrowthGroup.Steps
				.Where(x => skillSteps.Any(y => y.Level == x.Value))
				.Select(x =>
				{
					// Example: a growth step with Level 10 and Value 2, checked against skill
					// steps of levels 1 and 2, yields Step(10, name and description of level 2);
					// if several skill steps share level 2, the first one wins.
					var skillStep = skillSteps.First(y => y.Level == x.Value);
					return new Step(x.Level, skillStep.Name, skillStep.Description);
				});
		}

		/// <summary>
		/// Immutable row for display: the card level from which a skill level applies, plus that
		/// level's text.
		/// </summary>
		public struct Step
		{
			public Step(long requiredLevel, string name, string description)
			{
				RequiredLevel = requiredLevel;
				Name = name;
				Description = description;
			}

			public long RequiredLevel { get; }

			public string Name { get; }

			public string Description { get; }
		}

		public bool Equals(MasterBonusEffect other)
		{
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
