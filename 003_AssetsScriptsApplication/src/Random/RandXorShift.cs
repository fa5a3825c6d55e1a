using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Random
{
    /// <summary>
    /// The game's seeded random numbers: one xorshift stream for the puzzle (Game) and one for the
    /// menus (Menu), so drawing in one does not move the other. Seed restarts both.
    /// </summary>
    public class RandXorShift : Singleton<RandXorShift>
    {
        /// <summary>
        /// xorshift128 over four 32-bit words.
        /// </summary>
        public class Generator
        {
            private uint x, y, z, w;

            public Generator(uint seed)
            {
                x = 123456789u ^ seed;
                y = 362436069u;
                z = 521288629u;
                w = 88675123u ^ (seed * 2654435761u);
            }

            private uint NextUInt()
            {
                uint t = x ^ (x << 11);
                x = y;
                y = z;
                z = w;
                w = (w ^ (w >> 19)) ^ (t ^ (t >> 8));
                return w;
            }

            /// <summary>
            /// From min up to but not including max, as System.Random.Next; min when max is not
            /// above it.
            /// </summary>
            public int Next(int min, int max)
            {
                if (max <= min)
                {
                    return min;
                }
                return min + (int)(NextUInt() % (uint)(max - min));
            }

            public int Next(int max)
            {
                return Next(0, max);
            }
        }

        public Generator Game { get; private set; }

        public Generator Menu { get; private set; }

        private RandXorShift()
        {
            Seed((int)System.DateTime.Now.Ticks);
        }

        public void Seed(int seed)
        {
            Game = new Generator((uint)seed);
            Menu = new Generator((uint)seed + 1u);
        }
    }
}
