/*
 * Wraps a long image resource id in a struct with value equality, so ids compare, hash and print
 * by their number alone.
 */
using System;

namespace Assets.Scripts.Application.Menu
{
	/// <summary>
	/// The id of an image resource. default(ResourceId), 0, names none.
	/// </summary>
	public struct ResourceId : IEquatable<ResourceId>
	{
		private readonly long value;

		public ResourceId(long value)
		{
			this.value = value;
		}

		public long Value { get { return value; } }

		/// <summary>
		/// Two ids are equal exactly when their longs are equal, so new ResourceId(0) equals
		/// default(ResourceId).
		/// </summary>
		public bool Equals(ResourceId other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is ResourceId && ((ResourceId)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(ResourceId left, ResourceId right) { return left.Equals(right); }
		public static bool operator !=(ResourceId left, ResourceId right) { return !(left == right); }
	}
}
