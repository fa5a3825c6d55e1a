/*
 * An immutable pair of ints locating a point on the quest path. Two positions are equal only when
 * both X and Y match.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;

    /// <summary>
    /// A point on the quest path, by its position numbers.
    /// </summary>
    public struct Position : IEquatable<Position>
    {
        private readonly int x;
        private readonly int y;

        public Position(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public int X { get { return this.x; } }

        public int Y { get { return this.y; } }

        public bool Equals(Position other)
        {
            return this.x == other.x && this.y == other.y;
        }

        public override bool Equals(object obj)
        {
            return (obj is Position) && ((Position)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            // Shifts y's hash 16 bits left before the XOR so that swapped coordinates usually hash
            // apart. An int's hash is the int itself, so (1, 2) gives 1 ^ 0x20000 while (2, 1)
            // gives 2 ^ 0x10000.
            return this.x.GetHashCode() ^ (this.y.GetHashCode() << 16);
        }

        public static bool operator ==(Position left, Position right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Position left, Position right)
        {
            return !(left == right);
        }
    }
}
