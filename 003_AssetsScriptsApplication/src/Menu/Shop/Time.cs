/*
 * Represents a non-negative shop time span that may also be absent (None), with ordering, equality
 * and clamped arithmetic. The available flag separates None from a zero span: the default struct
 * value is None, Value reads as zero for it, and CompareTo ranks None above every available time,
 * so Min prefers a real time while Max returns None if any argument is None. Addition and
 * subtraction rebuild through the public constructor, so their results are always available and
 * never below zero.
 */
using System;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Shop
{
	public struct Time : IEquatable<Time>, IComparable<Time>
	{
		private readonly TimeSpan value;
		private readonly bool available;

		public static readonly Time None = new Time();
		public static readonly Time Zero = new Time(TimeSpan.FromSeconds(0));

		public Time(TimeSpan value)
			: this(value, true)
		{
		}

		private Time(TimeSpan value, bool available)
		{
			// Negative spans clamp to zero, so 5s - 8s through operator - gives Zero.
			this.value = value < TimeSpan.Zero ? TimeSpan.Zero : value;
			this.available = available;
		}

		public TimeSpan Value
		{
			get { return this.available ? this.value : new TimeSpan(); }
		}

		public bool IsNone
		{
			get { return !this.available; }
		}

		public int CompareTo(Time other)
		{
			if (this.IsNone)
			{
				return other.IsNone ? 0 : 1;
			}
			return other.IsNone ? -1 : this.Value.CompareTo(other.Value);
		}

		public bool Equals(Time other)
		{
			// None equals only None, so Zero and None differ here even though both report a zero
			// Value.
			return (this.IsNone == other.IsNone) && (this.Value == other.Value);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null)) return false;
			return (obj is Time) && ((Time)obj).Equals(this);
		}

		public override int GetHashCode()
		{
			return this.Value.GetHashCode();
		}

		public override string ToString()
		{
			return this.IsNone ? "(none)" : this.Value.ToString();
		}

		public static bool operator ==(Time left, Time right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(Time left, Time right)
		{
			return !(left == right);
		}

		public static bool operator <(Time left, Time right)
		{
			return left.CompareTo(right) < 0;
		}

		public static bool operator >(Time left, Time right)
		{
			return left.CompareTo(right) > 0;
		}

		public static bool operator <=(Time left, Time right)
		{
			return (left < right) || (left == right);
		}

		public static bool operator >=(Time left, Time right)
		{
			return (left > right) || (left == right);
		}

		public static Time operator +(Time left, Time right)
		{
			return new Time(left.Value + right.Value);
		}

		public static Time operator -(Time left, Time right)
		{
			return new Time(left.Value - right.Value);
		}

		public static Time Max(Time first, params Time[] others)
		{
			return new[] { first }.Concat(others).Max();
		}

		public static Time Min(Time first, params Time[] others)
		{
			return new[] { first }.Concat(others).Min();
		}
	}
}
