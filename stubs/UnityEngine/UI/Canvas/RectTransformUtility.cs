// Stands in for the Unity engine: converting screen points into UI rects. Nothing places a canvas
// in front of its camera here, so for every canvas, with a camera or without, a screen point is
// the world point (x, y, 0) on the UI plane.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        private static Vector3 ScreenToWorld(Vector2 screenPoint, Camera cam)
        {
            return new Vector3(screenPoint.x, screenPoint.y, 0f);
        }

        /// <summary>The screen point in rect's own space; false when it cannot be had.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (rect == null) return false;
            Vector3 local = rect.InverseTransformPoint(ScreenToWorld(screenPoint, cam));
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            if (rect == null) return false;
            Vector2 local;
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local);
            worldPoint = rect.TransformPoint(local);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return new Vector2(worldPoint.x, worldPoint.y);
        }
    }
}
