/*
 * Immutable value pairing a background id with the resource ids of its full-size image and
 * thumbnail, equal when all three ids match.
 */
using System;
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit {
    public struct MasterBackground : IEquatable<MasterBackground> {
        private readonly BackgroundId backgroundId;
        private readonly ResourceId fullSizeResourceId;
        private readonly ResourceId thumbnailResourceId;

        public MasterBackground(BackgroundId backgroundId, ResourceId fullSizeResourceId, ResourceId thumbnailResourceId) {
            this.backgroundId = backgroundId;
            this.fullSizeResourceId = fullSizeResourceId;
            this.thumbnailResourceId = thumbnailResourceId;
        }

        public BackgroundId BackgroundId {
            get { return backgroundId; }
        }

        public ResourceId FullSizeResourceId {
            get { return fullSizeResourceId; }
        }

        public ResourceId ThumbnailResourceid {
            get { return thumbnailResourceId; }
        }

        /// <summary>
        /// GetHashCode and both operators rest on this comparison, so a field added here must also
        /// enter the hash.
        /// </summary>
        public bool Equals(MasterBackground other) {
            return BackgroundId == other.BackgroundId && FullSizeResourceId == other.FullSizeResourceId && ThumbnailResourceid == other.ThumbnailResourceid;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(obj, null)) return false;
            // Null or a boxed value of another type yields false; a match is unboxed and compared
            // field by field.
            return obj is MasterBackground && ((MasterBackground) obj).Equals(this);
        }

        public override int GetHashCode() {
            // XOR keeps equal values hashing alike; swapping the two resource ids leaves the hash
            // unchanged though Equals then fails.
            return BackgroundId.GetHashCode() ^ FullSizeResourceId.GetHashCode() ^ ThumbnailResourceid.GetHashCode();
        }

        public override string ToString() {
            return string.Format("(Id: {0}, FullSizeResourceId: {1}, ThumbnailResourceId: {2})", BackgroundId, FullSizeResourceId, ThumbnailResourceid);
        }

        public static bool operator ==(MasterBackground left, MasterBackground right) {
            return left.Equals(right);
        }

        public static bool operator !=(MasterBackground left, MasterBackground right) {
            // Defined through == so the two operators cannot disagree.
            return !(left == right);
        }
    }
}
