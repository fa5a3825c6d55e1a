/*
 * Value type for a birthplace string, with equality and hashing by that string.
 */
using System;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    public struct Birthplace : IEquatable<Birthplace>
    {
        private readonly string value;

        public Birthplace(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.value = value;
        }

        /// <summary>
        /// Private, so ToString is the only way to read the text. A default Birthplace reads as an
        /// empty string and equals new Birthplace("").
        /// </summary>
        private string Value
        {
            get
            {
                return value ?? string.Empty;
            }
        }

        public bool Equals(Birthplace other)
        {
            return (Value == other.Value);
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // Goes through the typed Equals, so a boxed Birthplace with the same text matches and
            // any other object does not.
            return ((obj is Birthplace) && ((Birthplace)obj).Equals(this));
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value;
        }

        public static bool operator ==(Birthplace left, Birthplace right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Birthplace left, Birthplace right)
        {
            return !(left == right);
        }
    }
}
