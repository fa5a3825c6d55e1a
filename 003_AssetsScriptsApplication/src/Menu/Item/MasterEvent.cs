/*
 * Immutable value pairing an event id with the date range it runs over. Two events are equal only
 * when both id and term match, and ==, != and Equals(object) all route to Equals(MasterEvent). The
 * hash XORs the two parts' hashes, so equal values hash alike.
 */
using System;
using JetBrains.Annotations;
using Assets.Scripts.Application.Menu.Shop;

namespace Assets.Scripts.Application.Menu.Item
{
    public struct MasterEvent : IEquatable<MasterEvent>
    {
        private readonly EventId eventId;

        private readonly Range<DateTime> term;

        public MasterEvent(EventId eventId, Range<DateTime> term)
        {
            this.eventId = eventId;
            this.term = term;
        }

        public EventId EventId
        {
            get { return eventId; }
        }

        public Range<DateTime> Term
        {
            get { return term; }
        }

        public bool Equals(MasterEvent other)
        {
            return EventId == other.EventId && Term == other.Term;
        }

        public override bool Equals(object obj)
        {
            // Null or any object that is not a MasterEvent is never equal. A boxed MasterEvent is
            // unboxed and compared by id and term.
            if (ReferenceEquals(obj, null)) return false;

            return obj is MasterEvent && ((MasterEvent) obj).Equals(this);
        }

        public override int GetHashCode()
        {
            return EventId.GetHashCode() ^ Term.GetHashCode();
        }

        [NotNull]
        public override string ToString()
        {
            return string.Format("(EventId: {0}, Term: {1})", EventId, Term);
        }

        public static bool operator ==(MasterEvent left, MasterEvent right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(MasterEvent left, MasterEvent right)
        {
            return !(left == right);
        }
    }
}
