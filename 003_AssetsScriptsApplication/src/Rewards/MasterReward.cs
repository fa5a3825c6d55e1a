/*
 * An immutable value for one reward step, built directly or copied from a master data row by From,
 * and compared by value across all five fields so steps can be matched or used as keys.
 */
using System;

namespace Assets.Scripts.Application.Rewards
{
    /// <summary>
    /// One step of a reward master row: what is given (type, id, quantity) at which place in its
    /// reward's sequence.
    /// </summary>
    public struct MasterReward : IEquatable<MasterReward>
    {
        public MasterReward(long rewardId, long sequenceId, long type, long contentId, long quantity)
        {
            this.rewardId = rewardId;
            this.sequenceId = sequenceId;
            this.type = type;
            this.contentId = contentId;
            this.quantity = quantity;
        }

        public static MasterReward From(Quanonia.Reward source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            // The row's id becomes RewardId and its reward_id becomes ContentId, the thing given,
            // so the two ids must not be swapped when reading a step.
            return new MasterReward(source.id, source.seq_id, source.type, source.reward_id, source.quantity);
        }

        public long RewardId { get { return rewardId; } }
        public long SequenceId { get { return sequenceId; } }
        public long Type { get { return type; } }
        public long ContentId { get { return contentId; } }
        public long Quantity { get { return quantity; } }

        public bool Equals(MasterReward other)
        {
            return RewardId == other.RewardId && SequenceId == other.SequenceId && Type == other.Type
                && ContentId == other.ContentId && Quantity == other.Quantity;
        }

        public override bool Equals(object obj)
        {
            // A null or any object that is not a MasterReward gives false; otherwise the
            // field-wise comparison decides.
            return (obj is MasterReward) && ((MasterReward)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            // Only the two identifying fields are hashed, which stays consistent with Equals:
            // equal steps always share a hash, while steps differing only in type, content or
            // quantity collide but still compare unequal.
            return RewardId.GetHashCode() ^ SequenceId.GetHashCode();
        }

        private readonly long rewardId;
        private readonly long sequenceId;
        private readonly long type;
        private readonly long contentId;
        private readonly long quantity;
    }
}
