/*
 * Wraps a hash string as a value type compared purely by its text. Equality, hashing and both
 * operators go through ToString, which substitutes DefaultString when the struct is default, so a
 * default handle and one built from DefaultString are equal and IsValid reports both as not valid.
 */
using System;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
    public struct TextureHandle : IEquatable<TextureHandle>
    {
        private const string DefaultString = "0000000000000000000000000000000000000000";
        
        private readonly string sha1;

        public TextureHandle(string sha1)
        {
            // Rejecting null here means only the default instance can hold a null field.
            if (sha1 == null)
            {
                throw new ArgumentNullException("sha1");
            }

            this.sha1 = sha1;
        }

        public bool IsValid => this != default(TextureHandle);

        public override string ToString()
        {
            return sha1 ?? DefaultString;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            else if (obj is TextureHandle && ((TextureHandle)obj).Equals(this))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Equals(TextureHandle other)
        {
            return ToString() == other.ToString();
        }

        public static bool operator ==(TextureHandle left, TextureHandle right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TextureHandle left, TextureHandle right)
        {
            return !(left == right);
        }
    }
}
