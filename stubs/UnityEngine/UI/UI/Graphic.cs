// Stands in for the Unity engine: the base of every drawn UI element. It holds the colour,
// material and raycast flag, builds its mesh (OnPopulateMesh, then each IMeshModifier on the
// object) when it was marked dirty, and keeps the result on its CanvasRenderer. Nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        [System.NonSerialized] private RectTransform m_RectTransform;
        [System.NonSerialized] private CanvasRenderer m_CanvasRenderer;
        [System.NonSerialized] private Canvas m_Canvas;
        [System.NonSerialized] private bool m_VertsDirty;
        [System.NonSerialized] private bool m_MaterialDirty;
        [System.NonSerialized] private UnityAction m_OnDirtyLayoutCallback;
        [System.NonSerialized] private UnityAction m_OnDirtyVertsCallback;
        [System.NonSerialized] private UnityAction m_OnDirtyMaterialCallback;
        [System.NonSerialized] private Coroutine m_ColorTween;

        private static Material s_DefaultUI;

        public static Material defaultGraphicMaterial
        {
            get { return s_DefaultUI ?? (s_DefaultUI = new Material(Shader.Find("UI/Default"))); }
        }

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value) return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public virtual Material defaultMaterial
        {
            get { return defaultGraphicMaterial; }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material == value) return;
                m_Material = value;
                SetMaterialDirty();
            }
        }

        public virtual Material materialForRendering
        {
            // Unity passes the material through each IMaterialModifier on the object, such as a
            // Mask, before drawing; this stub returns material unchanged.
            get { return material; }
        }

        public virtual Texture mainTexture
        {
            // Unity's Graphic gives a white texture here; this stub gives the set material's
            // texture, or null when none is set.
            get { return m_Material != null ? m_Material.mainTexture : null; }
        }

        public RectTransform rectTransform
        {
            get { return m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform>()); }
        }

        public Canvas canvas
        {
            get { return m_Canvas ?? (m_Canvas = GetComponentInParent<Canvas>()); }
        }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
                }
                return m_CanvasRenderer;
            }
        }

        /// <summary>The order this graphic is drawn in among all graphics of its canvas; -1 before that.</summary>
        public int depth
        {
            get
            {
                // Unity reads the depth the canvas gave the renderer when it last drew; this stub
                // counts the graphic's place among the active graphics under its canvas, so it has
                // a value before any drawing.
                var root = canvas;
                if (root == null) return -1;
                var all = root.GetComponentsInChildren<Graphic>();
                return System.Array.IndexOf(all, this);
            }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty()
        {
            if (!IsActive()) return;
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            if (m_OnDirtyLayoutCallback != null) m_OnDirtyLayoutCallback();
        }

        public virtual void SetVerticesDirty()
        {
            if (!IsActive()) return;
            m_VertsDirty = true;
            CanvasUpdateRegistry.RegisterGraphicForRebuild(this);
            if (m_OnDirtyVertsCallback != null) m_OnDirtyVertsCallback();
        }

        public virtual void SetMaterialDirty()
        {
            if (!IsActive()) return;
            m_MaterialDirty = true;
            CanvasUpdateRegistry.RegisterGraphicForRebuild(this);
            if (m_OnDirtyMaterialCallback != null) m_OnDirtyMaterialCallback();
        }

        public void RegisterDirtyLayoutCallback(UnityAction action) { m_OnDirtyLayoutCallback += action; }
        public void UnregisterDirtyLayoutCallback(UnityAction action) { m_OnDirtyLayoutCallback -= action; }
        public void RegisterDirtyVerticesCallback(UnityAction action) { m_OnDirtyVertsCallback += action; }
        public void UnregisterDirtyVerticesCallback(UnityAction action) { m_OnDirtyVertsCallback -= action; }
        public void RegisterDirtyMaterialCallback(UnityAction action) { m_OnDirtyMaterialCallback += action; }
        public void UnregisterDirtyMaterialCallback(UnityAction action) { m_OnDirtyMaterialCallback -= action; }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_Canvas = null;
            SetAllDirty();
        }

        protected override void OnDisable()
        {
            CanvasUpdateRegistry.UnregisterGraphicForRebuild(this);
            if (m_CanvasRenderer != null) m_CanvasRenderer.Clear();
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            base.OnDisable();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            if (gameObject.activeInHierarchy)
            {
                SetLayoutDirty();
                SetVerticesDirty();
            }
        }

        protected override void OnTransformParentChanged()
        {
            base.OnTransformParentChanged();
            m_Canvas = null;
            SetAllDirty();
        }

        /// <summary>Builds the mesh now if vertices or material were marked dirty.</summary>
        public virtual void Rebuild()
        {
            if (m_VertsDirty)
            {
                UpdateGeometry();
                m_VertsDirty = false;
            }
            if (m_MaterialDirty)
            {
                canvasRenderer.SetMaterial(materialForRendering, mainTexture);
                m_MaterialDirty = false;
            }
        }

        protected virtual void UpdateGeometry()
        {
            using (var vh = new VertexHelper())
            {
                if (rectTransform != null && rectTransform.rect.width >= 0 && rectTransform.rect.height >= 0)
                {
                    OnPopulateMesh(vh);
                }
                else
                {
                    vh.Clear();
                }
                foreach (var modifier in GetComponents<IMeshModifier>())
                {
                    var behaviour = modifier as Behaviour;
                    if (behaviour == null || behaviour.enabled)
                    {
                        modifier.ModifyMesh(vh);
                    }
                }
                var stream = new List<UIVertex>();
                vh.GetUIVertexStream(stream);
                canvasRenderer.SetMesh(stream);
            }
        }

        /// <summary>One quad over the rect, in the graphic's colour.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            var r = GetPixelAdjustedRect();
            vh.Clear();
            AddQuad(vh, new Vector2(r.xMin, r.yMin), new Vector2(r.xMax, r.yMax), color, Vector2.zero, Vector2.one);
        }

        /// <summary>Adds the corners min, (min.x, max.y), max, (max.x, min.y) and the triangles 0-1-2, 2-3-0.</summary>
        internal static void AddQuad(VertexHelper vh, Vector2 posMin, Vector2 posMax, Color32 color, Vector2 uvMin, Vector2 uvMax)
        {
            int start = vh.currentVertCount;
            vh.AddVert(new Vector3(posMin.x, posMin.y, 0f), color, new Vector2(uvMin.x, uvMin.y));
            vh.AddVert(new Vector3(posMin.x, posMax.y, 0f), color, new Vector2(uvMin.x, uvMax.y));
            vh.AddVert(new Vector3(posMax.x, posMax.y, 0f), color, new Vector2(uvMax.x, uvMax.y));
            vh.AddVert(new Vector3(posMax.x, posMin.y, 0f), color, new Vector2(uvMax.x, uvMin.y));
            vh.AddTriangle(start, start + 1, start + 2);
            vh.AddTriangle(start + 2, start + 3, start);
        }

        public Rect GetPixelAdjustedRect()
        {
            // Unity snaps the rect to screen pixels on a pixel-perfect canvas that is not in world
            // space; this stub returns the rect as it is.
            return rectTransform.rect;
        }

        public virtual void SetNativeSize() { }

        /// <summary>Whether a screen point hits this graphic: inside its rect and every mask above it, under no CanvasGroup that blocks raycasts.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            var t = transform;
            // Unity asks every ICanvasRaycastFilter on the way up, stops at a canvas that
            // overrides sorting, honours ignoreParentGroups and leaves the rect test to the
            // raycaster; this stub checks only CanvasGroup, Mask and RectMask2D up to the root,
            // then the rect itself.
            while (t != null)
            {
                foreach (var group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.blocksRaycasts) return false;
                }
                foreach (var mask in t.GetComponents<Mask>())
                {
                    if (!mask.IsRaycastLocationValid(sp, eventCamera)) return false;
                }
                foreach (var mask in t.GetComponents<RectMask2D>())
                {
                    if (!mask.IsRaycastLocationValid(sp, eventCamera)) return false;
                }
                t = t.parent;
            }
            return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        /// <summary>Fades the CanvasRenderer's colour (not color) to targetColor over duration seconds.</summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            if (canvasRenderer == null || (!useRGB && !useAlpha)) return;
            var from = canvasRenderer.GetColor();
            var to = targetColor;
            if (!useRGB) { to.r = from.r; to.g = from.g; to.b = from.b; }
            if (!useAlpha) to.a = from.a;
            if (m_ColorTween != null)
            {
                StopCoroutine(m_ColorTween);
                m_ColorTween = null;
            }
            if (duration <= 0f || !isActiveAndEnabled)
            {
                canvasRenderer.SetColor(to);
                return;
            }
            m_ColorTween = StartCoroutine(ColorTween(from, to, duration, ignoreTimeScale));
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false);
        }

        private IEnumerator ColorTween(Color from, Color to, float duration, bool ignoreTimeScale)
        {
            float elapsed = 0f;
            while (elapsed < duration)
            {
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                canvasRenderer.SetColor(Color.Lerp(from, to, elapsed / duration));
                yield return null;
            }
            m_ColorTween = null;
        }
    }

    /// <summary>A Graphic that a Mask or RectMask2D above it may clip.</summary>
    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] private bool m_Maskable = true;

        /// <summary>
        /// Here the flag only marks the material dirty; Unity's MaskableGraphic also uses it to
        /// take stencil and rect clipping from masks above, which this stub does not do.
        /// </summary>
        public bool maskable
        {
            get { return m_Maskable; }
            set
            {
                if (m_Maskable == value) return;
                m_Maskable = value;
                SetMaterialDirty();
            }
        }
    }
}
