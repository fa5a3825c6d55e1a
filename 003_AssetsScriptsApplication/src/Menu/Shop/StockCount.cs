/*
 * Represents a non-negative stock count, or an unlimited count that arithmetic leaves unchanged.
 * Equality compares both the count and the unlimited flag.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop {
	public struct StockCount : IEquatable<StockCount> {
		/// <summary>
		/// default(StockCount) equals Zero, because both hold 0 with the flag unset.
		/// </summary>
		public static readonly StockCount Zero = new StockCount(0);
		public static readonly StockCount Unlimited = new StockCount(0, unlimited: true);

		private readonly long value;
		private readonly bool unlimited;

		public StockCount(long value) : this(value, false) {}
		private StockCount(long value, bool unlimited) {
			if (value < 0L) {
				throw new ArgumentOutOfRangeException("value");
			}
			this.value = value;
			this.unlimited = unlimited;
		}

		/// <summary>
		/// Unlimited reports 0 here, so callers must check IsUnlimited before treating this as a
		/// count.
		/// </summary>
		public long Value { get { return unlimited ? 0L : this.value; } }
		public bool IsZero { get { return !IsUnlimited && Value == 0L; } }
		public bool IsUnlimited { get { return unlimited; } }

		public bool Equals(StockCount other) { return Value == other.Value && IsUnlimited == other.IsUnlimited; }
		public override bool Equals(object obj) { return !ReferenceEquals(obj, null) && obj is StockCount && ((StockCount)obj).Equals(this); }
		public override int GetHashCode() { return (IsUnlimited ? -1L : Value).GetHashCode(); }
		public override string ToString() { return IsUnlimited ? "(unlimited)" : Value.ToString(); }

		public static bool operator ==(StockCount left, StockCount right) { return left.Equals(right); }
		public static bool operator !=(StockCount left, StockCount right) { return !(left == right); }

		/// <summary>
		/// Adding a negative amount that goes below zero, such as 2 + -3, throws from the
		/// constructor.
		/// </summary>
		public static StockCount operator +(StockCount left, long right) { return left.IsUnlimited? Unlimited : new StockCount(left.Value + right); }
		public static StockCount operator -(StockCount left, long right) {
			// Only zero is rejected up front. A subtraction like 2 - 5 passes this check and
			// throws from the constructor instead, while unlimited minus anything stays unlimited.
			if (left.IsZero) {
				throw new ArgumentOutOfRangeException("left", string.Format("left={0}, right={1}", left, right));
			}
			return left.IsUnlimited? Unlimited : new StockCount(left.Value - right);
		}
	}
}
