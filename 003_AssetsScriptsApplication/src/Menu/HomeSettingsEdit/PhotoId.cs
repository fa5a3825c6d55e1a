/*
 * Wraps a long photo id in a value type that is compared, hashed and printed by that number alone.
 * Two ids built from the same number are equal and can key dictionaries.
 */
using System;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    /// <summary>
    /// The id of a home picture of a member (HomeMemberPicture). default(PhotoId), 0, names none.
    /// </summary>
    public struct PhotoId : IEquatable<PhotoId>
    {
        private readonly long value;

        public PhotoId(long value)
        {
            this.value = value;
        }

        public long Value { get { return value; } }

        public bool Equals(PhotoId other) { return Value == other.Value; }
        /// <summary>
        /// A boxed value of any other type, or null, compares unequal.
        /// </summary>
        public override bool Equals(object obj) { return obj is PhotoId && ((PhotoId)obj).Equals(this); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }

        public static bool operator ==(PhotoId left, PhotoId right) { return left.Equals(right); }
        public static bool operator !=(PhotoId left, PhotoId right) { return !(left == right); }
    }
}
