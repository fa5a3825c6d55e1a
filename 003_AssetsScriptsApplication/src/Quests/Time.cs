namespace Assets.Scripts.Application.Quests
{
    using System;

    /// <summary>
    /// A time of day, as the masters' open_time and close_time give it ("10:00:00"), compared by
    /// its offset from midnight.
    /// </summary>
    public struct Time : IEquatable<Time>, IComparable<Time>
    {
        private readonly TimeSpan value;

        public Time(TimeSpan value)
        {
            this.value = value;
        }

        /// <summary>
        /// Text that is no time of day throws FormatException, as DateTime.Parse does for dates.
        /// </summary>
        public static Time Parse(string source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return new Time(TimeSpan.Parse(source, System.Globalization.CultureInfo.InvariantCulture));
        }

        public static Time FromDateTime(DateTime dateTime)
        {
            return new Time(dateTime.TimeOfDay);
        }

        public int CompareTo(Time other)
        {
            return this.value.CompareTo(other.value);
        }

        public bool Equals(Time other)
        {
            return this.value == other.value;
        }

        public override bool Equals(object obj)
        {
            return (obj is Time) && ((Time)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        public override string ToString()
        {
            return this.value.ToString();
        }
    }
}
