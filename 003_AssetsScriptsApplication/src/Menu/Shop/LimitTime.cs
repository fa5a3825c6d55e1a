/*
 * Wraps an optional time limit, a DateTime plus a flag saying whether one is set, with value
 * equality, hashing and text output that treat every unset instance alike.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	public struct LimitTime : IEquatable<LimitTime>
	{
		/// <summary>
		/// The default struct has available false, so None and any uninitialised LimitTime both
		/// count as unset.
		/// </summary>
		public static readonly LimitTime None = default(LimitTime);

		private readonly DateTime value;

		private readonly bool available;

		public bool IsNone
		{
			get
			{
				return !this.available;
			}
		}

		public DateTime Value
		{
			get
			{
				// Unset instances report default(DateTime) whatever is stored, which keeps Equals
				// and GetHashCode consistent for them.
				return (!this.available) ? default(DateTime) : this.value;
			}
		}

		public LimitTime(DateTime value)
			: this(value, true)
		{
		}

		private LimitTime(DateTime value, bool available)
		{
			this.value = value;
			this.available = available;
		}

		public bool Equals(LimitTime other)
		{
			return this.IsNone == other.IsNone && this.Value == other.Value;
		}

		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(obj, null))
			{
				return false;
			}
			return obj is LimitTime && ((LimitTime)obj).Equals(this);
		}

		public override int GetHashCode()
		{
			return this.Value.GetHashCode();
		}

		public override string ToString()
		{
			// Prints to the second in 24-hour form, or "(none)" when no limit is set.
			return (!this.IsNone) ? this.Value.ToString("yyyy-MM-dd HH:mm:ss") : "(none)";
		}

		public static bool operator ==(LimitTime left, LimitTime right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(LimitTime left, LimitTime right)
		{
			return !(left == right);
		}
	}
}
