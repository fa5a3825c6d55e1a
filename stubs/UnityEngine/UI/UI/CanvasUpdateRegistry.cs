// Stands in for the Unity engine: the lists of layouts and graphics marked dirty, rebuilt
// together once a frame before the canvases would be drawn (Canvas.ForceUpdateCanvases does it
// at once). The frame's rebuild runs in the LateUpdate of a hidden object that the first mark
// creates (again after EngineLoop.Reset destroyed it).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public static class CanvasUpdateRegistry
    {
        private static readonly List<RectTransform> layoutQueue = new List<RectTransform>();
        private static readonly List<Graphic> graphicQueue = new List<Graphic>();
        private static bool performing;
        private static CanvasUpdater updater;

        private sealed class CanvasUpdater : MonoBehaviour
        {
            private void LateUpdate()
            {
                PerformUpdate();
            }
        }

        static CanvasUpdateRegistry()
        {
            // Reset destroys the hidden object with every other: the next mark makes a new one.
            EngineLoop.Resetting += () =>
            {
                layoutQueue.Clear();
                graphicQueue.Clear();
                updater = null;
            };
        }

        private static void EnsureUpdater()
        {
            if (updater != null) return;
            var go = new GameObject("CanvasUpdateRegistry");
            go.hideFlags = HideFlags.HideAndDontSave;
            Object.DontDestroyOnLoad(go);
            updater = go.AddComponent<CanvasUpdater>();
        }

        internal static void RegisterLayoutForRebuild(RectTransform root)
        {
            if (root == null || layoutQueue.Contains(root)) return;
            layoutQueue.Add(root);
            EnsureUpdater();
        }

        public static void RegisterGraphicForRebuild(Graphic graphic)
        {
            if (graphic == null || graphicQueue.Contains(graphic)) return;
            graphicQueue.Add(graphic);
            EnsureUpdater();
        }

        public static void UnregisterGraphicForRebuild(Graphic graphic)
        {
            graphicQueue.Remove(graphic);
        }

        /// <summary>Rebuilds the marked layouts, then the marked graphics.</summary>
        public static void PerformUpdate()
        {
            if (performing) return;
            performing = true;
            try
            {
                var roots = layoutQueue.ToArray();
                layoutQueue.Clear();
                foreach (var root in roots)
                {
                    if (root != null) LayoutRebuilder.ForceRebuildLayoutImmediate(root);
                }
                var graphics = graphicQueue.ToArray();
                graphicQueue.Clear();
                foreach (var graphic in graphics)
                {
                    if (graphic != null && graphic.IsActive()) graphic.Rebuild();
                }
            }
            finally
            {
                performing = false;
            }
        }
    }
}
