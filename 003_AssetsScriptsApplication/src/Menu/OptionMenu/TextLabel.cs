/*
 * Wraps a localization term key as a value type that is compared and hashed by its text.
 */
using System;

namespace Assets.Scripts.Application.Menu.OptionMenu
{
    public struct TextLabel : IEquatable<TextLabel>
    {
        private readonly string value;

        public TextLabel(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.value = value;
        }

        /// <summary>
        /// default(TextLabel) bypasses the constructor's null check, so the getter maps a null
        /// field to an empty string; a default label therefore equals new TextLabel("") and has the
        /// same hash.
        /// </summary>
        public string Value
        {
            get
            {
                return value ?? string.Empty;
            }
        }

        public bool Equals(TextLabel other)
        {
            return (Value == other.Value);
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // Only a boxed TextLabel can match; any other type gives false.
            return ((obj is TextLabel) && ((TextLabel)obj).Equals(this));
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value;
        }

        public static bool operator ==(TextLabel left, TextLabel right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TextLabel left, TextLabel right)
        {
            return !(left == right);
        }
    }
}
