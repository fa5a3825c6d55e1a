/*
 * A time of day with whole-second precision, checked on construction to lie between 00:00:00 and
 * 23:59:59. Ordering, equality and hashing all go through TotalSecond, so two values compare by
 * seconds since midnight. From drops a DateTime's date and fractional seconds, and ToDateTime
 * attaches a date back. The default struct value is 00:00:00, equal to MinValue.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	public struct TimeSet : IEquatable<TimeSet>, IComparable<TimeSet>
	{
		private readonly int hour;
		private readonly int minute;
		private readonly int second;

		public static readonly TimeSet MinValue = new TimeSet(0, 0, 0);
		public static readonly TimeSet MaxValue = new TimeSet(23, 59, 59);

		public TimeSet(int hour, int minute, int second)
		{
			// Each component is checked separately, so 24:00:00 or 10:60:00 is rejected rather
			// than wrapping around.
			if (hour < 0 || hour >= 24)
				throw new ArgumentOutOfRangeException("hour", "hour: " + hour);
			if (minute < 0 || minute >= 60)
				throw new ArgumentOutOfRangeException("minute", "minute: " + minute);
			if (second < 0 || second >= 60)
				throw new ArgumentOutOfRangeException("second", "second: " + second);
			this.hour = hour;
			this.minute = minute;
			this.second = second;
		}

		public static TimeSet From(DateTime dateTime)
		{
			return new TimeSet(dateTime.Hour, dateTime.Minute, dateTime.Second);
		}

		public int Hour { get { return this.hour; } }
		public int Minute { get { return this.minute; } }
		public int Second { get { return this.second; } }

		/// <summary>経過秒数</summary>
		public int TotalSecond { get { return this.Hour * 60 * 60 + this.Minute * 60 + this.Second; } }

		public DateTime ToDateTime(int year, int month, int day)
		{
			// An impossible date such as February 30 makes the DateTime constructor throw
			// ArgumentOutOfRangeException.
			return new DateTime(year, month, day, this.Hour, this.Minute, this.Second);
		}

		public int CompareTo(TimeSet other)
		{
			// Compares seconds since midnight: 01:02:03 is 3600 + 120 + 3 = 3723 and sorts before
			// 01:02:04 at 3724.
			return this.TotalSecond.CompareTo(other.TotalSecond);
		}

		public bool Equals(TimeSet other)
		{
			return this.TotalSecond == other.TotalSecond;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null)) return false;
			return (obj is TimeSet) && ((TimeSet)obj).Equals(this);
		}

		public override int GetHashCode()
		{
			return this.TotalSecond.GetHashCode();
		}

		public override string ToString()
		{
			// Zero-pads each part to two digits, so 7:05:09 prints as 07:05:09.
			return string.Format("{0:00}:{1:00}:{2:00}", this.Hour, this.Minute, this.Second);
		}

		public static bool operator ==(TimeSet left, TimeSet right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(TimeSet left, TimeSet right)
		{
			return !(left == right);
		}

		public static bool operator <(TimeSet left, TimeSet right)
		{
			return left.CompareTo(right) < 0;
		}

		public static bool operator >(TimeSet left, TimeSet right)
		{
			return left.CompareTo(right) > 0;
		}

		public static bool operator <=(TimeSet left, TimeSet right)
		{
			return (left < right) || (left == right);
		}

		public static bool operator >=(TimeSet left, TimeSet right)
		{
			return (left > right) || (left == right);
		}
	}
}
