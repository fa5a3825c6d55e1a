// Stands in for the Unity engine: a Graphic that shows a string, one quad per character as laid
// out by TextGenerator.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private float m_LineSpacing = 1f;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private bool m_AlignByGeometry;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField] private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;
        [SerializeField] private bool m_BestFit;
        [SerializeField] private int m_MinSize = 10;
        [SerializeField] private int m_MaxSize = 40;
        [SerializeField] protected string m_Text = string.Empty;

        [System.NonSerialized] private TextGenerator m_TextCache;
        [System.NonSerialized] private TextGenerator m_TextCacheForLayout;

        protected Text() { }

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? string.Empty;
                if (m_Text == value) return;
                m_Text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public Font font
        {
            get { return m_Font; }
            set { if (m_Font != value) { m_Font = value; SetAllDirty(); } }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { if (m_FontSize != value) { m_FontSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { if (m_FontStyle != value) { m_FontStyle = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public float lineSpacing
        {
            get { return m_LineSpacing; }
            set { if (m_LineSpacing != value) { m_LineSpacing = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public bool supportRichText
        {
            get { return m_RichText; }
            set { if (m_RichText != value) { m_RichText = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { if (m_Alignment != value) { m_Alignment = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        /// <summary>
        /// No generation setting carries this flag in this stub, so changing it only redraws; Unity
        /// passes it on to the text generator.
        /// </summary>
        public bool alignByGeometry
        {
            get { return m_AlignByGeometry; }
            set { if (m_AlignByGeometry != value) { m_AlignByGeometry = value; SetVerticesDirty(); } }
        }

        public HorizontalWrapMode horizontalOverflow
        {
            get { return m_HorizontalOverflow; }
            set { if (m_HorizontalOverflow != value) { m_HorizontalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public VerticalWrapMode verticalOverflow
        {
            get { return m_VerticalOverflow; }
            set { if (m_VerticalOverflow != value) { m_VerticalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public bool resizeTextForBestFit
        {
            get { return m_BestFit; }
            set { if (m_BestFit != value) { m_BestFit = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public int resizeTextMinSize
        {
            get { return m_MinSize; }
            set { if (m_MinSize != value) { m_MinSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public int resizeTextMaxSize
        {
            get { return m_MaxSize; }
            set { if (m_MaxSize != value) { m_MaxSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public float pixelsPerUnit
        {
            // A font that is not dynamic is not considered here; for one, Unity returns the font's
            // own size divided by fontSize.
            get { return canvas == null ? 1f : canvas.scaleFactor; }
        }

        public TextGenerator cachedTextGenerator
        {
            get { return m_TextCache ?? (m_TextCache = new TextGenerator()); }
        }

        public TextGenerator cachedTextGeneratorForLayout
        {
            get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                generationExtents = extents,
                font = m_Font,
                fontSize = m_FontSize,
                color = color,
                lineSpacing = m_LineSpacing,
                richText = m_RichText,
                fontStyle = m_FontStyle,
                textAnchor = m_Alignment,
                resizeTextForBestFit = m_BestFit,
                resizeTextMinSize = m_MinSize,
                resizeTextMaxSize = m_MaxSize,
                horizontalOverflow = m_HorizontalOverflow,
                verticalOverflow = m_VerticalOverflow,
                pivot = rectTransform != null ? rectTransform.pivot : new Vector2(0.5f, 0.5f),
                scaleFactor = pixelsPerUnit,
                updateBounds = false,
                generateOutOfBounds = true
            };
        }

        /// <summary>
        /// This and preferredHeight return the generator's size unscaled, unlike Unity, which
        /// divides both by pixelsPerUnit.
        /// </summary>
        public virtual float preferredWidth
        {
            get { return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)); }
        }

        public virtual float preferredHeight
        {
            get
            {
                var settings = GetGenerationSettings(new Vector2(rectTransform.rect.size.x, 0f));
                return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, settings);
            }
        }

        public virtual void CalculateLayoutInputHorizontal() { }

        public virtual void CalculateLayoutInputVertical() { }

        public virtual float minWidth { get { return 0f; } }

        public virtual float minHeight { get { return 0f; } }

        public virtual float flexibleWidth { get { return -1f; } }

        public virtual float flexibleHeight { get { return -1f; } }

        public virtual int layoutPriority { get { return 0; } }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            // A null font still draws here, and vertex positions are not divided by pixelsPerUnit;
            // Unity returns with no mesh when the font is null and scales positions by the inverse
            // of pixelsPerUnit.
            toFill.Clear();
            var settings = GetGenerationSettings(rectTransform.rect.size);
            cachedTextGenerator.Populate(m_Text, settings);
            var verts = cachedTextGenerator.verts;
            var quad = new UIVertex[4];
            for (int i = 0; i + 3 < verts.Count; i += 4)
            {
                for (int j = 0; j < 4; j++) quad[j] = verts[i + j];
                toFill.AddUIVertexQuad(quad);
            }
        }
    }
}
