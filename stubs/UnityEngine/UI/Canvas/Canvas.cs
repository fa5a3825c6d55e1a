// Stands in for the Unity engine: the Canvas that UI elements live under, with its render mode,
// camera and sorting; and the CanvasGroup and CanvasRenderer beside the elements. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public sealed class Canvas : Behaviour
    {
        [SerializeField] private Camera m_WorldCamera;

        public RenderMode renderMode { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public float planeDistance { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;

        public Camera worldCamera
        {
            get { return m_WorldCamera; }
            set { m_WorldCamera = value; }
        }

        /// <summary>True when no Canvas above it: then it renders on its own.</summary>
        public bool isRootCanvas
        {
            get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; }
        }

        public Canvas rootCanvas
        {
            get
            {
                var canvases = GetComponentsInParent<Canvas>();
                return canvases.Length == 0 ? this : canvases[canvases.Length - 1];
            }
        }

        /// <summary>Rebuilds every layout and graphic marked dirty now, instead of at the end of the frame.</summary>
        public static void ForceUpdateCanvases()
        {
            CanvasUpdateRegistry.PerformUpdate();
        }
    }

    /// <summary>Alpha, interactable and blocksRaycasts for the whole subtree it sits on.</summary>
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    /// <summary>Holds what a Graphic hands over to be drawn: its colour, material, texture and mesh.</summary>
    public sealed class CanvasRenderer : Component
    {
        [System.NonSerialized] private Color m_Color = Color.white;
        [System.NonSerialized] private readonly List<UIVertex> m_Mesh = new List<UIVertex>();

        public Material material { get; private set; }
        public Texture texture { get; private set; }
        public bool cull { get; set; }

        public void SetColor(Color color) { m_Color = color; }

        public Color GetColor() { return m_Color; }

        public void SetAlpha(float alpha) { m_Color.a = alpha; }

        public float GetAlpha() { return m_Color.a; }

        public void SetMaterial(Material material, Texture texture)
        {
            this.material = material;
            this.texture = texture;
        }

        public void SetTexture(Texture texture) { this.texture = texture; }

        /// <summary>The last mesh handed over, as a triangle list (three vertices per triangle).</summary>
        public void SetMesh(List<UIVertex> triangleStream)
        {
            m_Mesh.Clear();
            m_Mesh.AddRange(triangleStream);
        }

        /// <summary>Fills stream with the last mesh, after the UI rebuilt what was marked dirty.</summary>
        public void GetMesh(List<UIVertex> stream)
        {
            CanvasUpdateRegistry.PerformUpdate();
            stream.Clear();
            stream.AddRange(m_Mesh);
        }

        public void Clear()
        {
            m_Mesh.Clear();
        }
    }
}
