/*
 * Holds an RGB colour as three bytes, built directly or read from hex text by Parse. Equality
 * compares the bytes, and the hash packs them into one 24-bit number.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;
    using System.Globalization;

    /// <summary>
    /// A colour as a master gives it in hex text ("FF8800", a leading '#' allowed).
    /// </summary>
    public struct ColorRGB : IEquatable<ColorRGB>
    {
        private readonly byte r;
        private readonly byte g;
        private readonly byte b;

        public ColorRGB(byte r, byte g, byte b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public byte R { get { return this.r; } }

        public byte G { get { return this.g; } }

        public byte B { get { return this.b; } }

        /// <summary>
        /// Anything but six hex digits throws FormatException.
        /// </summary>
        public static ColorRGB Parse(string source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // TrimStart removes every leading '#', so "##FF8800" parses the same as "FF8800".
            var hex = source.TrimStart('#');
            int rgb;
            // The length check rejects text of any other length before parsing. Six hex digits are
            // at most 0xFFFFFF, so the int never overflows.
            if (hex.Length != 6 || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                throw new FormatException(source);
            }

            // Each byte cast keeps the low 8 bits of its shift. For "FF8800" = 0xFF8800: R = 0xFF,
            // G = 0x88, B = 0x00.
            return new ColorRGB((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }

        public bool Equals(ColorRGB other)
        {
            return this.r == other.r && this.g == other.g && this.b == other.b;
        }

        public override bool Equals(object obj)
        {
            return (obj is ColorRGB) && ((ColorRGB)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            // Rebuilds the 24-bit value, so two different colours never share a hash.
            return (this.r << 16) | (this.g << 8) | this.b;
        }

        public static bool operator ==(ColorRGB left, ColorRGB right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ColorRGB left, ColorRGB right)
        {
            return !(left == right);
        }
    }
}
