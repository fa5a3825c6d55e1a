/*
 * Pairs a campaign id with a chapter id as an immutable value, one link per row of the
 * Quanonia.CampaignChapter table converted by From. Equality and the operators compare both ids,
 * and the hash XORs them.
 */
using System;

namespace Assets.Scripts.Application.Campaigns
{
    public struct MasterCampaignChapter : System.IEquatable<MasterCampaignChapter>
    {
        public MasterCampaignChapter(long campaignId, long chapterId)
        {
            this.campaignId = campaignId;
            this.chapterId = chapterId;
        }

        public static MasterCampaignChapter From(Quanonia.CampaignChapter source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            // Both ids are copied as they are, with no check that the campaign or the chapter
            // exists.
            return new MasterCampaignChapter(source.campaign_id, source.chapter_id);
        }

        public long CampaignId
        {
            get { return campaignId; }
        }

        public long ChapterId
        {
            get { return chapterId; }
        }

        public bool Equals(MasterCampaignChapter other)
        {
            return this.CampaignId == other.CampaignId
                && this.ChapterId == other.ChapterId;
        }

        public override bool Equals(object obj)
        {
        	if (ReferenceEquals(obj, null)) { return false; }
            if (!(obj is MasterCampaignChapter)) { return false; }

            // Unboxes the argument and delegates to the typed Equals, so only another
            // MasterCampaignChapter can compare equal.
            return ((MasterCampaignChapter)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            // XOR is symmetric, so a pair and its swapped pair, such as (1, 2) and (2, 1), hash
            // the same while comparing unequal.
            return this.CampaignId.GetHashCode() ^ this.ChapterId.GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("(CampaignId: {0}, ChapterId: {1})", this.CampaignId, this.ChapterId);
        }

        public static bool operator ==(MasterCampaignChapter left, MasterCampaignChapter right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(MasterCampaignChapter left, MasterCampaignChapter right)
        {
            return !(left == right);
        }

        private readonly long campaignId;
        private readonly long chapterId;
    }
}
