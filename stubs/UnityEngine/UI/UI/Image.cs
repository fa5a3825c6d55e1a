// Stands in for the Unity engine: a Graphic that shows a sprite. Its mesh is one quad (Simple,
// Tiled), nine (Sliced: three columns of three, left column first, each bottom to top) or one
// quad cut at fillAmount (Filled).
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        public enum FillMethod
        {
            Horizontal,
            Vertical,
            Radial90,
            Radial180,
            Radial360
        }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private bool m_FillCenter = true;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private bool m_FillClockwise = true;
        [SerializeField] private int m_FillOrigin;
        [System.NonSerialized] private Sprite m_OverrideSprite;

        protected Image() { }

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value) return;
                m_Sprite = value;
                SetAllDirty();
            }
        }

        /// <summary>Shown instead of sprite while set; null shows sprite again.</summary>
        public Sprite overrideSprite
        {
            get { return activeSprite; }
            set
            {
                if (m_OverrideSprite == value) return;
                m_OverrideSprite = value;
                SetAllDirty();
            }
        }

        private Sprite activeSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
        }

        public Type type
        {
            get { return m_Type; }
            set { if (m_Type != value) { m_Type = value; SetVerticesDirty(); } }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set { if (m_PreserveAspect != value) { m_PreserveAspect = value; SetVerticesDirty(); } }
        }

        public bool fillCenter
        {
            get { return m_FillCenter; }
            set { if (m_FillCenter != value) { m_FillCenter = value; SetVerticesDirty(); } }
        }

        public FillMethod fillMethod
        {
            get { return m_FillMethod; }
            set { if (m_FillMethod != value) { m_FillMethod = value; SetVerticesDirty(); } }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                value = Mathf.Clamp01(value);
                if (m_FillAmount == value) return;
                m_FillAmount = value;
                SetVerticesDirty();
            }
        }

        public bool fillClockwise
        {
            get { return m_FillClockwise; }
            set { if (m_FillClockwise != value) { m_FillClockwise = value; SetVerticesDirty(); } }
        }

        public int fillOrigin
        {
            get { return m_FillOrigin; }
            set { if (m_FillOrigin != value) { m_FillOrigin = value; SetVerticesDirty(); } }
        }

        public override Texture mainTexture
        {
            get
            {
                if (activeSprite != null) return activeSprite.texture;
                return base.mainTexture;
            }
        }

        public bool hasBorder
        {
            get { return activeSprite != null && activeSprite.border.sqrMagnitude > 0f; }
        }

        public virtual float preferredWidth
        {
            // Unity divides by the sprite's pixels per unit over the canvas's reference, and for
            // Sliced and Tiled gives the border size; this stub gives the sprite's pixel width for
            // every type.
            get { return activeSprite == null ? 0f : activeSprite.rect.width; }
        }

        public virtual float preferredHeight
        {
            get { return activeSprite == null ? 0f : activeSprite.rect.height; }
        }

        public virtual void CalculateLayoutInputHorizontal() { }

        public virtual void CalculateLayoutInputVertical() { }

        public virtual float minWidth { get { return 0f; } }

        public virtual float minHeight { get { return 0f; } }

        public virtual float flexibleWidth { get { return -1f; } }

        public virtual float flexibleHeight { get { return -1f; } }

        public virtual int layoutPriority { get { return 0; } }

        /// <summary>Sizes the rect to the sprite's size in pixels.</summary>
        public override void SetNativeSize()
        {
            if (activeSprite == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(activeSprite.rect.width, activeSprite.rect.height);
            SetAllDirty();
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var r = GetPixelAdjustedRect();
            var sprite = activeSprite;
            // Unity keeps the aspect only for Simple and Filled images; this stub applies it to
            // every type.
            if (sprite != null && m_PreserveAspect && sprite.rect.height > 0f && r.height > 0f)
            {
                r = FitAspect(r, sprite.rect.width / sprite.rect.height);
            }
            if (m_Type == Type.Sliced && hasBorder)
            {
                AddSliced(vh, r, sprite);
            }
            else if (m_Type == Type.Filled)
            {
                AddFilled(vh, r);
            }
            else
            {
                // Unity takes the UVs from the sprite's place in its texture and repeats the
                // sprite for Tiled; this stub stretches the whole texture once.
                AddQuad(vh, r.min, r.max, color, Vector2.zero, Vector2.one);
            }
        }

        private static Rect FitAspect(Rect r, float aspect)
        {
            if (r.width / r.height > aspect)
            {
                var w = r.height * aspect;
                return new Rect(r.x + (r.width - w) / 2f, r.y, w, r.height);
            }
            var h = r.width / aspect;
            return new Rect(r.x, r.y + (r.height - h) / 2f, r.width, h);
        }

        /// <summary>Three columns of three quads, the borders kept at their pixel size.</summary>
        private void AddSliced(VertexHelper vh, Rect r, Sprite sprite)
        {
            var border = sprite.border; // left, bottom, right, top
            var size = sprite.rect.size;
            // Unity divides the borders by the sprite's pixels per unit over the canvas's
            // reference and shrinks them when the rect is smaller than both together; this stub
            // uses them at raw pixel size, so they may overlap.
            var xs = new[] { r.xMin, r.xMin + border.x, r.xMax - border.z, r.xMax };
            var ys = new[] { r.yMin, r.yMin + border.y, r.yMax - border.w, r.yMax };
            var us = new[] { 0f, size.x > 0 ? border.x / size.x : 0f, size.x > 0 ? 1f - border.z / size.x : 1f, 1f };
            var vs = new[] { 0f, size.y > 0 ? border.y / size.y : 0f, size.y > 0 ? 1f - border.w / size.y : 1f, 1f };
            for (int x = 0; x < 3; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    if (!m_FillCenter && x == 1 && y == 1) continue;
                    AddQuad(vh, new Vector2(xs[x], ys[y]), new Vector2(xs[x + 1], ys[y + 1]), color,
                        new Vector2(us[x], vs[y]), new Vector2(us[x + 1], vs[y + 1]));
                }
            }
        }

        /// <summary>The quad cut at fillAmount along the fill direction (radial fills cut like horizontal).</summary>
        private void AddFilled(VertexHelper vh, Rect r)
        {
            if (m_FillAmount <= 0f) return;
            var min = r.min;
            var max = r.max;
            var uvMin = Vector2.zero;
            var uvMax = Vector2.one;
            if (m_FillMethod == FillMethod.Vertical)
            {
                if (m_FillOrigin == 1) { min.y = max.y - r.height * m_FillAmount; uvMin.y = 1f - m_FillAmount; }
                else { max.y = min.y + r.height * m_FillAmount; uvMax.y = m_FillAmount; }
            }
            else
            {
                if (m_FillOrigin == 1) { min.x = max.x - r.width * m_FillAmount; uvMin.x = 1f - m_FillAmount; }
                else { max.x = min.x + r.width * m_FillAmount; uvMax.x = m_FillAmount; }
            }
            AddQuad(vh, min, max, color, uvMin, uvMax);
        }
    }

    /// <summary>A Graphic that shows a texture, or the part of it that uvRect names.</summary>
    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        protected RawImage() { }

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (m_Texture == value) return;
                m_Texture = value;
                SetVerticesDirty();
                SetMaterialDirty();
            }
        }

        public Rect uvRect
        {
            get { return m_UVRect; }
            set
            {
                if (m_UVRect == value) return;
                m_UVRect = value;
                SetVerticesDirty();
            }
        }

        public override Texture mainTexture
        {
            get { return m_Texture != null ? m_Texture : base.mainTexture; }
        }

        /// <summary>Sizes the rect to the texture's size times uvRect.</summary>
        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            // Unity rounds each side to whole pixels and falls back to the material's texture;
            // this stub keeps the fractional product and needs texture set.
            rectTransform.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            var r = GetPixelAdjustedRect();
            vh.Clear();
            AddQuad(vh, r.min, r.max, color, m_UVRect.min, m_UVRect.max);
        }
    }
}
