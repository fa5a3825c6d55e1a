using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.Util
{
    /// <summary>
    /// Where a rect transform's centre lies in world space, for measuring between map parts.
    /// </summary>
    public static class RectTransformUtil
    {
        public static Vector2 GetWorldPoint(this RectTransform rectTransform)
        {
            return rectTransform.TransformPoint(rectTransform.rect.center);
        }
    }
}
