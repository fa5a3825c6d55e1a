/*
 * Wraps every step of one reward as an immutable value. The constructor validates and copies the
 * raw reward rows, and Steps converts them to MasterReward values on first read and caches the
 * sorted result. Equality compares the reward ID and the ordered steps, while the hash uses only
 * the ID. A default-constructed value has no raw rows, so it reports zero steps and an empty Steps
 * list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Assets.Scripts.Application.Rewards
{
    public struct MasterRewardSequence : IEquatable<MasterRewardSequence>
    {
        private readonly long rewardId;
        private readonly Quanonia.Reward[] internalSteps;
        /// <summary>
        /// Filled lazily by Steps and null until the first read.
        /// </summary>
        private ReadOnlyCollection<MasterReward> steps;

        /// <summary>
        /// Rejects a null array, and throws ArgumentException if any element is null or carries an
        /// id other than rewardId; an empty array is accepted.
        /// </summary>
        public MasterRewardSequence(long rewardId, Quanonia.Reward[] steps)
        {
            if (steps == null)
            {
                throw new ArgumentNullException("steps");
            }

            for (var i = 0; i < steps.Length; i++)
            {
                if (steps[i] == null || steps[i].id != rewardId)
                {
                    throw new ArgumentException();
                }
            }

            this.rewardId = rewardId;
            // Copying keeps later changes to the caller's array from altering this value.
            this.internalSteps = steps.ToArray();
            this.steps = null;
        }

        public long RewardId { get { return this.rewardId; } }
        public int NumberOfSteps { get { return ((this.internalSteps != null) ? this.internalSteps.Length : 0); } }
        public ReadOnlyCollection<MasterReward> Steps
        {
            get
            {
                if (this.steps != null)
                {
                    return this.steps;
                }
                // Reached only for a default value, which never ran the constructor.
                if (this.internalSteps == null)
                {
                    return emptySteps;
                }
                // Steps are ordered by SequenceId whatever the input order, so inputs with
                // sequence IDs 3, 1, 2 read back as 1, 2, 3.
                this.steps = new ReadOnlyCollection<MasterReward>(this.internalSteps
                    .Select(MasterReward.From)
                    .OrderBy(x => x.SequenceId)
                    .ToArray());
                // Reading the property again now returns the cache just stored.
                return Steps;
            }
        }

        public bool Equals(MasterRewardSequence other)
        {
            return RewardId == other.RewardId && Steps.SequenceEqual(other.Steps);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            return (obj is MasterRewardSequence) && ((MasterRewardSequence)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            // Hashing by RewardId alone stays consistent with Equals, because equal values always
            // share a RewardId.
            return RewardId.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("(RewardId: {0}, Steps[{1}]: ...)", RewardId, NumberOfSteps);
        }

        public static bool operator ==(MasterRewardSequence left, MasterRewardSequence right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(MasterRewardSequence left, MasterRewardSequence right)
        {
            return !(left == right);
        }

        private static readonly ReadOnlyCollection<MasterReward> emptySteps = new ReadOnlyCollection<MasterReward>(new MasterReward[0]);
    }
}
