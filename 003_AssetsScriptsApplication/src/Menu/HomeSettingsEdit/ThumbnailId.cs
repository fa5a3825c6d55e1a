/*
 * Identifies a thumbnail source as either a direct resource id or a master card, with a tag
 * recording which one was set. Equality, hashing and ToString use only the tag and the active
 * value.
 */
using System;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.Menu.Shop;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public struct ThumbnailId : IEquatable<ThumbnailId>
    {
        /// <summary>
        /// Values start at 1, so default(ThumbnailId) has neither kind: both Is properties are
        /// false and ToString returns "(undefined)".
        /// </summary>
        private enum Types
        {
            DirectResource = 1,
            Card = 2
        }

        private readonly Types type;
        private readonly ResourceId directResourceId;
        private readonly MasterCard card;

        public ThumbnailId(ResourceId directResourceId)
        {
            this.type = Types.DirectResource;
            this.directResourceId = directResourceId;
            this.card = default(MasterCard);
        }

        public ThumbnailId(MasterCard card)
        {
            this.type = Types.Card;
            this.directResourceId = default(ResourceId);
            this.card = card;
        }

        private Types Type { get { return type; } }

        public bool IsDirectResourceId { get { return Type == Types.DirectResource; } }

        public bool IsCard { get { return Type == Types.Card; } }

        /// <summary>
        /// These accessors return default for the inactive kind, so Equals and GetHashCode compare
        /// the tag plus only the value that was set.
        /// </summary>
        public ResourceId DirectResourceId { get { return IsDirectResourceId ? directResourceId : default(ResourceId);} }

        public MasterCard Card { get { return IsCard ? card : default(MasterCard); } }

        public bool Equals(ThumbnailId other) { return Type == other.Type && DirectResourceId == other.DirectResourceId && Card == other.Card; }

        public override bool Equals(object obj)
        {
            // A boxed ThumbnailId is unboxed and compared through the typed Equals; any other
            // object type gives false.
            if (object.ReferenceEquals(obj, null)) { return false; }
            return obj is ThumbnailId && ((ThumbnailId) obj).Equals(this);
        }

        public override int GetHashCode() { return Type.GetHashCode() ^ DirectResourceId.GetHashCode() ^ Card.GetHashCode(); }

        public override string ToString()
        {
            if (IsDirectResourceId) { return "(Type: " + Type + ", Value: " + DirectResourceId + ")"; }
            if (IsCard) { return "(Type: " + Type + ", Value: " + Card.CardId + ")"; }
            return "(undefined)";
        }

        public static bool operator ==(ThumbnailId left, ThumbnailId right) { return left.Equals(right); }
        public static bool operator !=(ThumbnailId left, ThumbnailId right) { return !(left == right); }
    }
}
