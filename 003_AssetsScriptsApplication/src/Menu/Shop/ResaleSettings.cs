/*
 * Says when sold-out stock returns. The two fixed modes come only from the static fields, with a
 * zero interval. The public constructor always builds the interval mode, so outside code cannot
 * pair a mode with an interval of its choosing.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	public struct ResaleSettings : IEquatable<ResaleSettings>
	{
		/// <summary>
		/// Equal to default(ResaleSettings), since None is the enum's zero value and TimeSpan.Zero
		/// is TimeSpan's default.
		/// </summary>
		public static readonly ResaleSettings NoResale = new ResaleSettings(ResaleMode.None, TimeSpan.Zero);
		public static readonly ResaleSettings ResaleAtNextDay = new ResaleSettings(ResaleMode.NextDay, TimeSpan.Zero);

		private readonly ResaleMode mode;
		private readonly TimeSpan interval;

		/// <summary>
		/// Stock comes back interval after the last purchase.
		/// </summary>
		public ResaleSettings(TimeSpan interval) : this(ResaleMode.Inteval, interval) { }

		/// <summary>
		/// Private, so that a mode and an interval are only combined here or in the public interval
		/// constructor.
		/// </summary>
		private ResaleSettings(ResaleMode mode, TimeSpan interval)
		{
			this.mode = mode;
			this.interval = interval;
		}

		public ResaleMode Mode { get { return mode; } }

		public TimeSpan Interval { get { return interval; } }

		public bool Equals(ResaleSettings other) { return Mode == other.Mode && Interval == other.Interval; }
		public override bool Equals(object obj) { return obj is ResaleSettings && ((ResaleSettings)obj).Equals(this); }
		public override int GetHashCode() { return Mode.GetHashCode() ^ Interval.GetHashCode(); }
		public override string ToString() { return string.Format("({0}, {1})", Mode, Interval); }
	}
}
