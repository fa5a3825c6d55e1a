/*
 * Holds one campaign master record as an immutable value that the rest of the code reads instead
 * of the raw Quanonia.Campaign row. From converts a row: it turns a null title or effect label
 * into an empty string and parses the open and close date strings into the Term range, then the
 * constructor stores every field. Equality, hashing and the == and != operators all compare every
 * field, so two records built from identical rows are interchangeable as keys or in comparisons.
 */
using System;
using Assets.Scripts.Application.Menu.Shop;

namespace Assets.Scripts.Application.Campaigns
{
    public struct MasterCampaign : System.IEquatable<MasterCampaign>
    {
        public MasterCampaign(long campaignId, MasterUtil.CampaignType type, string title, string effectLabel, long effectValue, Range<System.DateTime> term)
        {
            // Null strings are rejected here, so Title and EffectLabel never return null on an
            // instance built through a constructor; From passes empty strings to get past this
            // check.
            if (title == null) { throw new ArgumentNullException("title"); }
            if (effectLabel == null) { throw new ArgumentNullException("effectLabel"); }

            this.campaignId = campaignId;
            this.type = type;
            this.title = title;
            this.effectLabel = effectLabel;
            this.effectValue = effectValue;
            this.term = term;
        }

        /// <summary>
        /// DateTime.Parse throws if open_date or close_date is null or not a readable date, so one
        /// bad row stops the conversion. Otherwise open_date becomes the start of Term and
        /// close_date its end.
        /// </summary>
        public static MasterCampaign From(Quanonia.Campaign source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            return new MasterCampaign(
                source.id,
                (MasterUtil.CampaignType)source.type,
                source.title ?? String.Empty,
                source.effect_label ?? String.Empty,
                source.effect_value,
                new Range<DateTime>(DateTime.Parse(source.open_date), DateTime.Parse(source.close_date))
            );
        }

        public long CampaignId
        {
            get { return campaignId; }
        }

        public MasterUtil.CampaignType Type
        {
            get { return type; }
        }

        public string Title
        {
            get { return title; }
        }

        public string EffectLabel
        {
            get { return effectLabel; }
        }

        public long EffectValue
        {
            get { return effectValue; }
        }

        public Range<DateTime> Term
        {
            get { return term; }
        }

        public bool Equals(MasterCampaign other)
        {
            return this.CampaignId == other.CampaignId
                && this.Type == other.Type
                && this.Title == other.Title
                && this.EffectLabel == other.EffectLabel
                && this.EffectValue == other.EffectValue
                && this.Term == other.Term;
        }

        public override bool Equals(object obj)
        {
        	if (ReferenceEquals(obj, null)) { return false; }
            if (!(obj is MasterCampaign)) { return false; }

            // Unboxing the argument and calling its typed Equals keeps this overload in agreement
            // with Equals(MasterCampaign).
            return ((MasterCampaign)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            // Combines every field's hash with XOR, so records that are equal under Equals always
            // hash alike. Distinct records may still share a hash.
            return this.CampaignId.GetHashCode()
                 ^ this.Type.GetHashCode()
                 ^ this.Title.GetHashCode()
                 ^ this.EffectLabel.GetHashCode()
                 ^ this.EffectValue.GetHashCode()
                 ^ this.Term.GetHashCode();
        }

        public override string ToString()
        {
            // EffectLabel and EffectValue are left out and stand behind the trailing ellipsis.
            return String.Format("(Id: {0}, Type: {1}, Title: \"{2}\", Term: {3}, ...)", this.CampaignId, this.Type, this.Title, this.Term);
        }

        public static bool operator ==(MasterCampaign left, MasterCampaign right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(MasterCampaign left, MasterCampaign right)
        {
            return !(left == right);
        }

        private readonly long campaignId;
        private readonly MasterUtil.CampaignType type;
        private readonly string title;
        private readonly string effectLabel;
        private readonly long effectValue;
        private readonly Range<System.DateTime> term;
    }
}
