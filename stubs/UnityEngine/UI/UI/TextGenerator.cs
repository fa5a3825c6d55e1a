// Stands in for the Unity engine: the text enums, Font and the text layout. There are no font
// files: every character of a plain stand-in metric takes half the font size in width when it is
// ASCII and the whole font size otherwise, a line takes fontSize * lineSpacing in height.
// Lines break at '\n' and, when wrapping, after the last space that fits (else before the
// character that does not fit).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow
    }

    public enum VerticalWrapMode
    {
        Truncate,
        Overflow
    }

    /// <summary>A font asset: a name only, since no glyphs are drawn.</summary>
    public class Font : Object
    {
        public Font() { }

        public Font(string name)
        {
            this.name = name;
        }
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    /// <summary>Lays a string out in lines and makes one quad (four vertices) per character.</summary>
    public sealed class TextGenerator
    {
        private readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        private readonly List<UICharInfo> m_Characters = new List<UICharInfo>();
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public TextGenerator() { }

        public TextGenerator(int initialCapacity) { }

        public IList<UILineInfo> lines { get { return m_Lines; } }

        public IList<UICharInfo> characters { get { return m_Characters; } }

        /// <summary>Four per character, top-left, top-right, bottom-right, bottom-left.</summary>
        public IList<UIVertex> verts { get { return m_Verts; } }

        public int lineCount { get { return m_Lines.Count; } }

        public int characterCount { get { return m_Characters.Count; } }

        public int vertexCount { get { return m_Verts.Count; } }

        public Rect rectExtents { get; private set; }

        public static float Advance(char c, int fontSize)
        {
            if (c == '\n') return 0f;
            return c < 0x80 ? fontSize * 0.5f : fontSize;
        }

        /// <summary>
        /// Font, font style, scale factor, best fit and rich text are ignored and the result is
        /// always true, so rich-text tags are laid out as plain characters, unlike Unity's
        /// generator, which reads them.
        /// </summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Lines.Clear();
            m_Characters.Clear();
            m_Verts.Clear();
            str = str ?? string.Empty;
            int fontSize = settings.fontSize > 0 ? settings.fontSize : 14;
            float lineSpacing = settings.lineSpacing > 0f ? settings.lineSpacing : 1f;
            float lineHeight = fontSize * lineSpacing;
            var extents = settings.generationExtents;
            bool wrap = settings.horizontalOverflow == HorizontalWrapMode.Wrap && extents.x > 0f;

            var starts = BreakLines(str, fontSize, wrap ? extents.x : 0f);
            int anchor = (int)settings.textAnchor;
            float alignX = (anchor % 3) * 0.5f;
            float alignY = (anchor / 3) * 0.5f;
            float left = -settings.pivot.x * extents.x;
            float top = (1f - settings.pivot.y) * extents.y;
            // Every line is kept even with Truncate and too little height, unlike Unity, which
            // drops the lines that do not fit.
            float totalHeight = starts.Count * lineHeight;
            float firstTop = top - alignY * (extents.y - totalHeight);

            for (int line = 0; line < starts.Count; line++)
            {
                int start = starts[line];
                int end = line + 1 < starts.Count ? starts[line + 1] : str.Length;
                float width = 0f;
                for (int i = start; i < end; i++) width += Advance(str[i], fontSize);
                float lineTop = firstTop - line * lineHeight;
                float x = left + alignX * (extents.x - width);
                m_Lines.Add(new UILineInfo { startCharIdx = start, height = (int)lineHeight, topY = lineTop });
                for (int i = start; i < end; i++)
                {
                    float advance = Advance(str[i], fontSize);
                    m_Characters.Add(new UICharInfo { cursorPos = new Vector2(x, lineTop), charWidth = advance });
                    AddVert(x, lineTop, settings.color);
                    AddVert(x + advance, lineTop, settings.color);
                    AddVert(x + advance, lineTop - fontSize, settings.color);
                    AddVert(x, lineTop - fontSize, settings.color);
                    x += advance;
                }
            }
            rectExtents = new Rect(left, top - extents.y, extents.x, extents.y);
            return true;
        }

        private void AddVert(float x, float y, Color color)
        {
            var v = UIVertex.simpleVert;
            v.position = new Vector3(x, y, 0f);
            v.color = color;
            m_Verts.Add(v);
        }

        /// <summary>The index of the first character of each line.</summary>
        private static List<int> BreakLines(string str, int fontSize, float width)
        {
            var starts = new List<int> { 0 };
            float x = 0f;
            int lastSpace = -1;
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (c == '\n')
                {
                    starts.Add(i + 1);
                    x = 0f;
                    lastSpace = -1;
                    continue;
                }
                float advance = Advance(c, fontSize);
                int lineStart = starts[starts.Count - 1];
                if (width > 0f && x + advance > width && i > lineStart && c != ' ')
                {
                    int next = lastSpace >= lineStart ? lastSpace + 1 : i;
                    starts.Add(next);
                    x = 0f;
                    for (int j = next; j < i; j++) x += Advance(str[j], fontSize);
                    lastSpace = -1;
                }
                if (c == ' ') lastSpace = i;
                x += advance;
            }
            return starts;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            settings.generationExtents = Vector2.zero;
            Populate(str, settings);
            float widest = 0f;
            for (int line = 0; line < m_Lines.Count; line++)
            {
                int start = m_Lines[line].startCharIdx;
                int end = line + 1 < m_Lines.Count ? m_Lines[line + 1].startCharIdx : (str ?? string.Empty).Length;
                float width = 0f;
                for (int i = start; i < end; i++) width += m_Characters[i].charWidth;
                widest = Mathf.Max(widest, width);
            }
            return widest;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            Populate(str, settings);
            float lineSpacing = settings.lineSpacing > 0f ? settings.lineSpacing : 1f;
            return m_Lines.Count * (settings.fontSize > 0 ? settings.fontSize : 14) * lineSpacing;
        }
    }
}
