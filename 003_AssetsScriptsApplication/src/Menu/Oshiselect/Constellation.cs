/*
 * An immutable value that wraps a constellation name. Two values are equal when their names are
 * equal as ordinal strings.
 */
using System;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public struct Constellation : IEquatable<Constellation>
	{
		private readonly string value;

		public Constellation(string value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			this.value = value;
		}

		private string Value
		{
			get
			{
				// A default(Constellation) bypasses the constructor and holds null. It is read as
				// an empty string, so it equals new Constellation("") and hashes the same.
				return value ?? string.Empty;
			}
		}

		public bool Equals(Constellation other)
		{
			return Value == other.Value;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null))
			{
				return false;
			}

			return obj is Constellation && ((Constellation)obj).Equals(this);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		public override string ToString()
		{
			return Value;
		}

		public static bool operator ==(Constellation left, Constellation right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(Constellation left, Constellation right)
		{
			return !(left == right);
		}
	}
}
