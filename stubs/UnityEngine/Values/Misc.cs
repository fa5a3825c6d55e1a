// Stand-in for the Unity engine: small value helpers (LayerMask, ColorUtility, Hash128).
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        /// <summary>
        /// Only these built-in names are known. NameToLayer gives -1 for any layer named in a
        /// project's settings, and LayerToName gives an empty string from index six up. Unity reads
        /// the project's own layer names.
        /// </summary>
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public static class ColorUtility
    {
        static readonly string[] named = { "red", "cyan", "blue", "darkblue", "lightblue", "purple", "yellow", "lime", "fuchsia", "white", "silver", "grey", "black", "orange", "brown", "maroon", "green", "olive", "navy", "teal", "aqua", "magenta" };
        static readonly string[] namedHex = { "FF0000", "00FFFF", "0000FF", "0000A0", "ADD8E6", "800080", "FFFF00", "00FF00", "FF00FF", "FFFFFF", "C0C0C0", "808080", "000000", "FFA500", "A52A2A", "800000", "008000", "808000", "000080", "008080", "00FFFF", "FF00FF" };

        // Reads "#RGB", "#RGBA", "#RRGGBB", "#RRGGBBAA" or a colour name.
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = Color.white;
            if (string.IsNullOrEmpty(htmlString)) return false;
            string hex;
            if (htmlString[0] == '#') hex = htmlString.Substring(1);
            else
            {
                int i = Array.IndexOf(named, htmlString.ToLowerInvariant());
                if (i < 0) return false;
                hex = namedHex[i];
            }
            if (hex.Length == 3 || hex.Length == 4)
            {
                var longHex = "";
                foreach (char ch in hex) longHex += new string(ch, 2);
                hex = longHex;
            }
            if (hex.Length != 6 && hex.Length != 8) return false;
            if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            if (hex.Length == 6) v = (v << 8) | 0xFF;
            color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            return true;
        }

        public static string ToHtmlStringRGB(Color color)
        {
            Color32 c = color;
            return string.Format("{0:X2}{1:X2}{2:X2}", c.r, c.g, c.b);
        }

        public static string ToHtmlStringRGBA(Color color)
        {
            Color32 c = color;
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", c.r, c.g, c.b, c.a);
        }
    }

    [Serializable]
    public struct Hash128 : IEquatable<Hash128>
    {
        readonly ulong u64_0;
        readonly ulong u64_1;

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
        {
            u64_0 = ((ulong)u32_1 << 32) | u32_0;
            u64_1 = ((ulong)u32_3 << 32) | u32_2;
        }

        public bool isValid { get { return u64_0 != 0 || u64_1 != 0; } }

        public static Hash128 Parse(string hashString)
        {
            hashString = (hashString ?? "").PadRight(32, '0');
            uint Part(int i) => uint.Parse(hashString.Substring(i * 8, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new Hash128(Part(0), Part(1), Part(2), Part(3));
        }

        public override string ToString() { return ((uint)u64_0).ToString("x8") + ((uint)(u64_0 >> 32)).ToString("x8") + ((uint)u64_1).ToString("x8") + ((uint)(u64_1 >> 32)).ToString("x8"); }
        public bool Equals(Hash128 other) { return u64_0 == other.u64_0 && u64_1 == other.u64_1; }
        public override bool Equals(object obj) { return obj is Hash128 h && Equals(h); }
        public override int GetHashCode() { return u64_0.GetHashCode() ^ u64_1.GetHashCode(); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
        public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
    }
}
