/*
 * Wraps a sprite name string in a value type. Equality, hashing and text all go through Value, so
 * two instances match when their strings match.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop {
	public struct SpriteName : IEquatable<SpriteName> {
		private readonly string value;

		public SpriteName(string value) {
			if (value == null) {
				throw new ArgumentNullException("value");
			}
			this.value = value;
		}

		/// <summary>
		/// A default-constructed struct skips the constructor and holds null. This maps null to
		/// empty, so default(SpriteName) equals new SpriteName("").
		/// </summary>
		public string Value { get { return value ?? string.Empty; } }

		public bool Equals(SpriteName other) { return Value == other.Value; }
		public override bool Equals(object obj) { return !ReferenceEquals(obj, null) && obj is SpriteName && ((SpriteName)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value; }

		public static bool operator ==(SpriteName left, SpriteName right) { return left.Equals(right); }
		public static bool operator !=(SpriteName left, SpriteName right) { return !(left == right); }
	}
}
