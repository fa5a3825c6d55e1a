/*
 * Holds a month and day, decoded from a month*100+day integer, and exposes, prints and compares
 * them only through values clamped to 1–12 and 1–31.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
	public struct Birthday : System.IEquatable<Birthday>
	{
		public Birthday(int month, int day)
		{
			this.month = month;
			this.day = day;
		}

		/// <summary>
		/// 1225 gives month 12, day 25, while 5 gives month 0, day 5, which Month then reads as 1.
		/// </summary>
		public static Birthday FromInt64(long source)
		{
			return new Birthday((int)(source / 100), (int)(source % 100));
		}

		public int Month
		{
			get
			{
				return Mathf.Clamp(month, 1, 12);
			}
		}

		public int Day
		{
			get
			{
				return Mathf.Clamp(day, 1, 31);
			}
		}

		public override string ToString()
		{
			return string.Format("{0}/{1}", Month, Day);
		}


		#region Equalityメンバ

		/// <summary>
		/// Compares clamped values, so Birthday(13, 40) equals Birthday(12, 31); GetHashCode uses
		/// the same clamped values, so equal birthdays hash alike.
		/// </summary>
		public bool Equals(Birthday other)
		{
			return Month == other.Month && Day == other.Day;
		}

		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(null, obj))
			{
				return false;
			}

			return obj is Birthday && Equals((Birthday)obj);
		}

		public override int GetHashCode()
		{
			return Month.GetHashCode() ^ Day.GetHashCode();
		}

		public static bool operator ==(Birthday left, Birthday right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(Birthday left, Birthday right)
		{
			return !(left == right);
		}

		#endregion


		private readonly int month;
		private readonly int day;
	}
}
