/*
 * Value types for level-based growth values and passive skill steps. Entries are built from
 * Quanonia.LevelGrowth through From and gathered into a MasterLevelGrowthGroup, whose constructor
 * rejects any entry belonging to another group. Callers then look entries up by level with
 * GetStepByLevel. Both collection structs treat their default value as an empty collection with id
 * zero. They compare by id plus element-wise, order-sensitive step equality, while hashing on the
 * id alone.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Assets.Scripts.Application.Cards
{
    public struct MasterLevelGrowth : IEquatable<MasterLevelGrowth>
    {
        private readonly long groupId;

        private readonly long level;

        private readonly long value;

        public MasterLevelGrowth(
            long groupId,
            long level,
            long value)
        {
            this.groupId = groupId;
            this.level = level;
            this.value = value;
        }

        /// <summary>
        /// Copies the source's id into GroupId, so each entry built here carries the id of the
        /// group it belongs to. A null source throws ArgumentNullException.
        /// </summary>
        public static MasterLevelGrowth From(Quanonia.LevelGrowth source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return new MasterLevelGrowth(
                source.id,
                source.level,
                source.value);
        }

        public long GroupId { get { return groupId; } }

        public long Level { get { return level; } }

        public long Value { get { return value; } }

        public bool Equals(MasterLevelGrowth other)
        {
            return
                GroupId == other.GroupId &&
                Level == other.Level &&
                Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return
                !ReferenceEquals(obj, null) &&
                obj is MasterLevelGrowth &&
                ((MasterLevelGrowth)obj).Equals(this);
        }

        /// <summary>
        /// Value is left out of the hash. Entries that differ only in Value collide but still
        /// compare unequal, and equal entries always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return
                GroupId.GetHashCode() ^
                Level.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(
                "(GroupId: {0}, Level: {1}, Value: {2})",
                GroupId,
                Level,
                Value);
        }

        public static bool operator ==(
            MasterLevelGrowth left,
            MasterLevelGrowth right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(
            MasterLevelGrowth left,
            MasterLevelGrowth right)
        {
            return !(left == right);
        }
    }

    public struct MasterLevelGrowthGroup : IEquatable<MasterLevelGrowthGroup>
    {
        /// <summary>
        /// Shared empty list that Steps returns when the struct is default-constructed and steps is
        /// null, so callers never get null.
        /// </summary>
        private static readonly ReadOnlyCollection<MasterLevelGrowth> emptySteps =
            new ReadOnlyCollection<MasterLevelGrowth>(new MasterLevelGrowth[0]);

        private readonly long groupId;

        private readonly ReadOnlyCollection<MasterLevelGrowth> steps;

        public MasterLevelGrowthGroup(
            long groupId,
            ReadOnlyCollection<MasterLevelGrowth> steps)
        {
            if (steps == null)
            {
                throw new ArgumentNullException("steps");
            }

            // Every step must belong to this group, and one mismatching GroupId throws
            // ArgumentException. An empty collection passes the check.
            for (var i = 0; i < steps.Count; i++)
            {
                if (steps[i].GroupId != groupId)
                {
                    throw new ArgumentException();
                }
            }

            this.groupId = groupId;
            // The collection is kept by reference, as given.
            this.steps = steps;
        }

        public long GroupId { get { return groupId; } }

        public ReadOnlyCollection<MasterLevelGrowth> Steps { get { return steps ?? emptySteps; } }

        public bool Equals(MasterLevelGrowthGroup other)
        {
            // Steps are compared in order using MasterLevelGrowth equality, so the same entries in
            // a different order are not equal.
            return
                GroupId == other.GroupId &&
                Steps.SequenceEqual(other.Steps);
        }

        public override bool Equals(object obj)
        {
            return
                !ReferenceEquals(obj, null) &&
                obj is MasterLevelGrowthGroup &&
                ((MasterLevelGrowthGroup)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            return GroupId.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(
                "(GroupId: {0}, Steps[{1}]: ...)",
                GroupId,
                Steps.Count);
        }

        public static bool operator ==(
            MasterLevelGrowthGroup left,
            MasterLevelGrowthGroup right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(
            MasterLevelGrowthGroup left,
            MasterLevelGrowthGroup right)
        {
            return !(left == right);
        }
    }

    public static class MasterLevelGrowthGroupExtensions
    {
        /// <summary>
        /// Returns the step with the highest index whose Level does not exceed level. The scan runs
        /// from the end. For steps at levels 1, 5 and 10 and a level of 7, the level-10 step is
        /// skipped and the level-5 step is returned.
        /// </summary>
        public static MasterLevelGrowth GetStepByLevel(
            this MasterLevelGrowthGroup group,
            long level)
        {
            for (var i = group.Steps.Count - 1; i >= 0; i--)
            {
                if (group.Steps[i].Level <= level)
                {
                    return group.Steps[i];
                }
            }

            // Reached only when every step's Level is above level, for example level 0 against
            // steps starting at 1. In that case a first step at level 1 is used as the floor.
            if (group.Steps.Count > 0)
            {
                if (group.Steps[0].Level == 1)
                {
                    return group.Steps[0];
                }
            }

            // No usable step, as with an empty group or steps at 3 and 5 asked for level 2. The
            // result is a default entry with GroupId, Level and Value all zero.
            return new MasterLevelGrowth();
        }
    }

    public struct MasterPassiveSkill : IEquatable<MasterPassiveSkill>
    {
        private static readonly ReadOnlyCollection<MasterPassiveSkillStep> emptySteps =
          new ReadOnlyCollection<MasterPassiveSkillStep>(new MasterPassiveSkillStep[0]);

        private readonly long skillId;

        private readonly ReadOnlyCollection<MasterPassiveSkillStep> steps;

        public MasterPassiveSkill(
            long skillId,
            ReadOnlyCollection<MasterPassiveSkillStep> steps)
        {
            if (steps == null)
            {
                throw new ArgumentNullException("steps");
            }

            // Same membership check as the growth group: each step's SkillId must equal skillId,
            // or ArgumentException is thrown.
            for (var i = 0; i < steps.Count; i++)
            {
                if (steps[i].SkillId != skillId)
                {
                    throw new ArgumentException();
                }
            }

            this.skillId = skillId;
            this.steps = steps;
        }

        public long SkillId { get { return skillId; } }

        public ReadOnlyCollection<MasterPassiveSkillStep> Steps { get { return steps ?? emptySteps; } }

        public bool Equals(MasterPassiveSkill other)
        {
            return
                SkillId == other.SkillId &&
                Steps.SequenceEqual(other.Steps);
        }

        public override bool Equals(object obj)
        {
            return
                !ReferenceEquals(obj, null) &&
                obj is MasterPassiveSkill &&
                ((MasterPassiveSkill)obj).Equals(this);
        }

        /// <summary>
        /// Hashes on SkillId only, which stays consistent with Equals because equal skills share an
        /// id.
        /// </summary>
        public override int GetHashCode()
        {
            return SkillId.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(
                "(SkillId: {0}, Steps[{1}]: ...)",
                SkillId,
                Steps.Count);
        }

        public static bool operator ==(
            MasterPassiveSkill left,
            MasterPassiveSkill right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(
            MasterPassiveSkill left,
            MasterPassiveSkill right)
        {
            return !(left == right);
        }
    }
}
