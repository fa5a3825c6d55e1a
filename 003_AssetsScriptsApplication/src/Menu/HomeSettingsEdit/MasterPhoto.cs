/*
 * Bundles a member picture's four ids into one read-only value; two photos are equal only when all
 * four ids match, and the hash takes in all four, so a photo can key a dictionary or set.
 */
using System;
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    /// <summary>
    /// A home picture of a member (a HomeMemberPicture master): its id, whose it is, the picture at
    /// full size and its thumbnail.
    /// </summary>
    public struct MasterPhoto : IEquatable<MasterPhoto>
    {
        private readonly PhotoId photoId;
        private readonly MemberId memberId;
        private readonly ResourceId fullSizeResourceId;
        private readonly ThumbnailId thumbnailId;

        public MasterPhoto(PhotoId photoId, MemberId memberId, ResourceId fullSizeResourceId, ThumbnailId thumbnailId)
        {
            this.photoId = photoId;
            this.memberId = memberId;
            this.fullSizeResourceId = fullSizeResourceId;
            this.thumbnailId = thumbnailId;
        }

        public PhotoId PhotoId { get { return photoId; } }

        public MemberId MemberId { get { return memberId; } }

        public ResourceId FullSizeResourceId { get { return fullSizeResourceId; } }

        public ThumbnailId ThumbnailId { get { return thumbnailId; } }

        public bool Equals(MasterPhoto other)
        {
            // All four must match: a photo whose thumbnail differs is unequal even under the same
            // PhotoId.
            return PhotoId == other.PhotoId && MemberId == other.MemberId && FullSizeResourceId == other.FullSizeResourceId && ThumbnailId == other.ThumbnailId;
        }

        /// <summary>
        /// A boxed MasterPhoto compares field by field; null or another type is never equal.
        /// </summary>
        public override bool Equals(object obj) { return obj is MasterPhoto && ((MasterPhoto)obj).Equals(this); }

        /// <summary>
        /// Mixes the four ids' hashes by XOR, over the same four fields Equals compares.
        /// </summary>
        public override int GetHashCode() { return PhotoId.GetHashCode() ^ MemberId.GetHashCode() ^ FullSizeResourceId.GetHashCode() ^ ThumbnailId.GetHashCode(); }

        public override string ToString()
        {
            // Each id appears through its own ToString.
            return string.Format("(Id: {0}, MemberId: {1}, FullSizeResourceId: {2}, ThumbnailId: {3})", PhotoId, MemberId, FullSizeResourceId, ThumbnailId);
        }

        /// <summary>
        /// Both == and != route through Equals, so they always agree with it.
        /// </summary>
        public static bool operator ==(MasterPhoto left, MasterPhoto right) { return left.Equals(right); }
        public static bool operator !=(MasterPhoto left, MasterPhoto right) { return !(left == right); }
    }
}
