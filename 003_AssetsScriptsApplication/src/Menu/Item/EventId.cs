using System;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// The master id of an event.
	/// </summary>
	public struct EventId : IEquatable<EventId>
	{
		private readonly long value;

		public EventId(long value)
		{
			this.value = value;
		}

		public long Value { get { return value; } }

		/// <summary>
		/// Compared by value alone, so default(EventId) equals new EventId(0).
		/// </summary>
		public bool Equals(EventId other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is EventId && ((EventId)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(EventId left, EventId right) { return left.Equals(right); }
		public static bool operator !=(EventId left, EventId right) { return !(left == right); }
	}
}
