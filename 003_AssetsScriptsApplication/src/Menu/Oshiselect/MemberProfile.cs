/*
 * Holds a member's four profile values as an immutable struct with value equality, so two profiles
 * built from the same values compare equal and a display can take the profile by value.
 */
using System;
using Assets.Scripts.Application.Menu.Profile;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// What the member's profile shows: her name, birthday, birthplace and constellation.
    /// </summary>
    public struct MemberProfile : IEquatable<MemberProfile>
    {
        private readonly Fullname memberName;
        private readonly DateTime birthday;
        private readonly Birthplace birthplace;
        private readonly Constellation constellation;

        public MemberProfile(Fullname memberName, DateTime birthday, Birthplace birthplace, Constellation constellation)
        {
            this.memberName = memberName;
            this.birthday = birthday;
            this.birthplace = birthplace;
            this.constellation = constellation;
        }

        public Fullname MemberName { get { return memberName; } }

        public DateTime Birthday { get { return birthday; } }

        public Birthplace Birthplace { get { return birthplace; } }

        public Constellation Constellation { get { return constellation; } }

        /// <summary>
        /// Equal only when all four parts are equal. The birthday is compared with DateTime ==,
        /// which compares ticks, so two birthdays on the same day but at different times of day
        /// make the profiles unequal.
        /// </summary>
        public bool Equals(MemberProfile other)
        {
            return MemberName.Equals(other.MemberName) && Birthday == other.Birthday && Birthplace.Equals(other.Birthplace) && Constellation.Equals(other.Constellation);
        }

        public override bool Equals(object obj) { return obj is MemberProfile && ((MemberProfile)obj).Equals(this); }

        /// <summary>
        /// XORs the four parts' hashes, so equal profiles give equal hashes, as Equals requires.
        /// </summary>
        public override int GetHashCode() { return MemberName.GetHashCode() ^ Birthday.GetHashCode() ^ Birthplace.GetHashCode() ^ Constellation.GetHashCode(); }

        public override string ToString()
        {
            // Writes only the date part of the birthday (year, month, day), so its time of day
            // never shows.
            return string.Format("(Name: {0}, Birthday: {1:yyyy/MM/dd}, Birthplace: {2}, Constellation: {3})", MemberName, Birthday, Birthplace, Constellation);
        }

        public static bool operator ==(MemberProfile left, MemberProfile right) { return left.Equals(right); }
        public static bool operator !=(MemberProfile left, MemberProfile right) { return !(left == right); }
    }
}
