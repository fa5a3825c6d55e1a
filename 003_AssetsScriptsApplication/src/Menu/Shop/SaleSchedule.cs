/*
 * Decides whether a moment falls inside a shop entry's sale. Contains requires three things at
 * once: the moment lies within the period, its time of day lies within the daily range, and its
 * weekday's bit is set in the mask.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// When a shop entry is on sale: within the period, within the time of day, on the weekdays.
	/// </summary>
	public struct SaleSchedule : IEquatable<SaleSchedule>
	{
		private readonly Range<DateTime> period;
		private readonly Range<TimeSet> timeOfDay;
		private readonly WeekdayMask weekdays;

		public SaleSchedule(Range<DateTime> period, Range<TimeSet> timeOfDay, WeekdayMask weekdays)
		{
			this.period = period;
			this.timeOfDay = timeOfDay;
			this.weekdays = weekdays;
		}

		public Range<DateTime> Period { get { return period; } }
		public Range<TimeSet> TimeOfDay { get { return timeOfDay; } }
		public WeekdayMask Weekdays { get { return weekdays; } }

		public bool Contains(DateTime dateTime)
		{
			// The checks short-circuit in this order. For the weekday, DayOfWeek counts Sunday as
			// 0, so a Wednesday (3) tests 1 << 3, WeekdayMask.Wednesday. With None, no moment is
			// ever on sale.
			return period.Contains(dateTime)
				&& timeOfDay.Contains(TimeSet.From(dateTime))
				&& (weekdays & (WeekdayMask)(1 << (int)dateTime.DayOfWeek)) != 0;
		}

		public bool Equals(SaleSchedule other) { return Period.Equals(other.Period) && TimeOfDay.Equals(other.TimeOfDay) && Weekdays == other.Weekdays; }
		public override bool Equals(object obj) { return obj is SaleSchedule && ((SaleSchedule)obj).Equals(this); }
		/// <summary>
		/// XORs the hashes of the three parts that Equals compares.
		/// </summary>
		public override int GetHashCode() { return Period.GetHashCode() ^ TimeOfDay.GetHashCode() ^ Weekdays.GetHashCode(); }
		public override string ToString() { return string.Format("({0} {1} {2})", Period, TimeOfDay, Weekdays); }
	}
}
