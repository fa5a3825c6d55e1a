/*
 * Wraps a member's long id in its own type, so it is not passed where an item id or a plain long
 * is expected. Equality, hash and text all come from the number alone.
 */
using System;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// The master id of a member. default(MemberId), 0, names no member.
	/// </summary>
	public struct MemberId : IEquatable<MemberId>
	{
		private readonly long value;

		public MemberId(long value)
		{
			this.value = value;
		}

		public long Value { get { return value; } }

		public bool Equals(MemberId other) { return Value == other.Value; }
		/// <summary>
		/// A boxed object of any other type is unequal, even one with the same number. For example,
		/// a boxed ItemId 7 or a long 7 does not equal new MemberId(7).
		/// </summary>
		public override bool Equals(object obj) { return obj is MemberId && ((MemberId)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(MemberId left, MemberId right) { return left.Equals(right); }
		/// <summary>
		/// != is built on ==, so the two can never disagree.
		/// </summary>
		public static bool operator !=(MemberId left, MemberId right) { return !(left == right); }
	}
}
