/*
 * Wraps a long dear point amount in a value type that is compared, hashed and printed by its
 * number. Zero holds 0 and equals default(DearPoint).
 */
using System;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// A member's dear points.
	/// </summary>
	public struct DearPoint : IEquatable<DearPoint>
	{
		public static readonly DearPoint Zero = new DearPoint(0L);

		private readonly long value;

		public DearPoint(long value)
		{
			this.value = value;
		}

		public long Value { get { return value; } }

		public bool Equals(DearPoint other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is DearPoint && ((DearPoint)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(DearPoint left, DearPoint right) { return left.Equals(right); }
		/// <summary>
		/// Defined through ==, so the two operators always agree.
		/// </summary>
		public static bool operator !=(DearPoint left, DearPoint right) { return !(left == right); }
	}
}
