/*
 * Wraps a home background's master id as its own value type; equality, hashing and ToString all go
 * by the wrapped long alone, so two ids made from the same number are interchangeable.
 */
using System;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    /// <summary>
    /// The master id of a home background. default(BackgroundId), 0, names none.
    /// </summary>
    public struct BackgroundId : IEquatable<BackgroundId>
    {
        private readonly long value;

        public BackgroundId(long value)
        {
            this.value = value;
        }

        public long Value { get { return value; } }

        public bool Equals(BackgroundId other) { return Value == other.Value; }
        /// <summary>
        /// A boxed BackgroundId of the same value is equal; null or an object of any other type is
        /// not.
        /// </summary>
        public override bool Equals(object obj) { return obj is BackgroundId && ((BackgroundId)obj).Equals(this); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }

        public static bool operator ==(BackgroundId left, BackgroundId right) { return left.Equals(right); }
        public static bool operator !=(BackgroundId left, BackgroundId right) { return !(left == right); }
    }
}
