/*
 * Wraps an ItemId in a distinct value type, so a virtual ID can't be mixed with a real one without
 * calling ToItemId. Equality, hashing and text all delegate to the wrapped ItemId.
 */
using System;
using Dorvatro;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary>
    /// 仮想的な<see cref="ItemId"/>を表現します。
    /// </summary>
    public struct VirtualItemId : IEquatable<VirtualItemId>
    {
        private readonly ItemId value;

        public VirtualItemId(ItemId value)
        {
            this.value = value;
        }

        public ItemId ToItemId()
        {
            return this.value;
        }

        public bool Equals(VirtualItemId other)
        {
            return this.value == other.value;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // A boxed VirtualItemId is unboxed and compared by its wrapped ID, and any other type
            // returns false.
            return obj is VirtualItemId && ((VirtualItemId)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        public override string ToString()
        {
            return this.value.ToString();
        }

        /// <summary>
        /// Both operators go through Equals, so == and != always agree with it.
        /// </summary>
        public static bool operator ==(VirtualItemId left, VirtualItemId right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(VirtualItemId left, VirtualItemId right)
        {
            return !(left == right);
        }
    }
}
