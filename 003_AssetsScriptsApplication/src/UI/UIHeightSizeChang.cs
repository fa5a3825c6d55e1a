/*
 * Keeps a target RectTransform's height equal to totalHeight minus offset minus this object's own
 * height. It recomputes whenever this rect's dimensions change, including in edit mode. For
 * example, with totalHeight 900, offset 0 and this rect 300 tall, the target becomes 600 tall.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Application.UI
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(RectTransform))]
    public class UIHeightSizeChang : UIBehaviour
    {
        [SerializeField]
        float offset = 0;

        [SerializeField]
        RectTransform targetRectTransform = null;

        [SerializeField]
        private float totalHeight = 900f;

        [System.NonSerialized]
        private RectTransform m_Rect = null;

        /// <summary>
        /// Looks up the RectTransform once and caches it. NonSerialized keeps the cache out of
        /// saved data.
        /// </summary>
        private RectTransform rectTransform
        {
            get
            {
                if (m_Rect == null)
                {
                    m_Rect = GetComponent<RectTransform>();
                }
                return m_Rect;
            }
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            HeightSizeChang();
        }

        private void HeightSizeChang()
        {
            if (!IsActive())
                return;

            var delHeight = rectTransform.rect.size.y;

            targetRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, totalHeight - offset - delHeight);
        }
    }
}
