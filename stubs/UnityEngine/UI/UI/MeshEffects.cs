// Stands in for the Unity engine: the mesh modifiers that rewrite a Graphic's vertices after it
// built them, and the shadow and outline effects.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(Mesh mesh);

        void ModifyMesh(VertexHelper verts);
    }

    [ExecuteInEditMode]
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        [System.NonSerialized] private Graphic m_Graphic;

        protected BaseMeshEffect() { }

        /// <summary>The Graphic on this object, whose mesh the effect rewrites.</summary>
        protected Graphic graphic
        {
            get { return m_Graphic ?? (m_Graphic = GetComponent<Graphic>()); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (graphic != null) graphic.SetVerticesDirty();
        }

        protected override void OnDisable()
        {
            if (graphic != null) graphic.SetVerticesDirty();
            base.OnDisable();
        }

        public virtual void ModifyMesh(Mesh mesh) { }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>Draws a copy of the mesh under it, moved by effectDistance and tinted effectColor.</summary>
    public class Shadow : BaseMeshEffect
    {
        [SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] private Vector2 m_EffectDistance = new Vector2(1f, -1f);
        [SerializeField] private bool m_UseGraphicAlpha = true;

        protected Shadow() { }

        public Color effectColor
        {
            get { return m_EffectColor; }
            set
            {
                m_EffectColor = value;
                if (graphic != null) graphic.SetVerticesDirty();
            }
        }

        public Vector2 effectDistance
        {
            get { return m_EffectDistance; }
            set
            {
                m_EffectDistance = value;
                if (graphic != null) graphic.SetVerticesDirty();
            }
        }

        public bool useGraphicAlpha
        {
            get { return m_UseGraphicAlpha; }
            set
            {
                m_UseGraphicAlpha = value;
                if (graphic != null) graphic.SetVerticesDirty();
            }
        }

        /// <summary>
        /// Appends an untouched copy of each vertex in [start, end), then moves the vertex itself by
        /// (x, y) and gives it color (its alpha scaled by the vertex's own when useGraphicAlpha).
        /// The moved ones come first in the list, so they are drawn under the copies.
        /// </summary>
        protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            var needed = verts.Count + end - start;
            if (verts.Capacity < needed) verts.Capacity = needed;
            for (int i = start; i < end; ++i)
            {
                var vt = verts[i];
                verts.Add(vt);

                var v = vt.position;
                v.x += x;
                v.y += y;
                vt.position = v;
                var newColor = color;
                if (m_UseGraphicAlpha)
                {
                    newColor.a = (byte)((newColor.a * verts[i].color.a) / 255);
                }
                vt.color = newColor;
                verts[i] = vt;
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var output = new List<UIVertex>();
            vh.GetUIVertexStream(output);
            ApplyShadow(output, effectColor, 0, output.Count, effectDistance.x, effectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(output);
        }
    }

    /// <summary>A shadow in four directions: the corners at (+-x, +-y) of effectDistance.</summary>
    public class Outline : Shadow
    {
        protected Outline() { }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            var start = 0;
            var end = verts.Count;
            var offsets = new[]
            {
                new Vector2(effectDistance.x, effectDistance.y),
                new Vector2(effectDistance.x, -effectDistance.y),
                new Vector2(-effectDistance.x, effectDistance.y),
                new Vector2(-effectDistance.x, -effectDistance.y)
            };
            foreach (var offset in offsets)
            {
                ApplyShadow(verts, effectColor, start, end, offset.x, offset.y);
                start = end;
                end = verts.Count;
            }
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
