/*
 * Extends Unity's ContentSizeFitter so that after it resizes its own RectTransform, each target in
 * SynchronizeList gets the same width or height plus an offset. That size is clamped to a
 * per-target minimum and maximum. Horizontal and vertical are handled in separate layout passes,
 * and each pass changes only its own axis of the targets' sizeDelta.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

namespace Assets.Scripts.Application.UI
{
    [AddComponentMenu("Brarevel/UI/UIContentSizeFitter")]
    public class UIContentSizeFitter : ContentSizeFitter
    {
        [System.Serializable]
        public class SynchronizeTransform
        {
            public RectTransform TargetTransform;
            public float HorizontalOffset;
            public float HorizontalMinSize;
            /// <summary>
            /// Defaults to float.MaxValue so the upper clamp has no effect unless it is set.
            /// </summary>
            public float HorizontalMaxSize = float.MaxValue;
            public float VerticalOffset;
            public float VerticalMinSize;
            public float VerticalMaxSize = float.MaxValue;
        };

        public List<SynchronizeTransform> SynchronizeList = new List<SynchronizeTransform>();

        public override void SetLayoutHorizontal()
        {
            // Syncing is skipped entirely when this axis is unconstrained, so the targets keep
            // their size even if this rect changes.
            if ((!IsActive()) || (m_HorizontalFit == FitMode.Unconstrained))
                return;

            base.SetLayoutHorizontal();
            var thisRectTransform = GetComponent<RectTransform>();
            var thisSizeDelta = thisRectTransform.sizeDelta;

            foreach(var it in SynchronizeList)
            {
                if (it.TargetTransform == null)
                    continue;

                var syncTransform = it.TargetTransform.sizeDelta;
                // Example: own width 200, offset 20, min 100 and max 180 gives min(max(220, 100),
                // 180) = 180. Max is applied last, so if min exceeds max, max wins.
                syncTransform.x = Mathf.Min(Mathf.Max(thisSizeDelta.x + it.HorizontalOffset, it.HorizontalMinSize), it.HorizontalMaxSize);
                it.TargetTransform.sizeDelta = syncTransform;
            }
        }

        public override void SetLayoutVertical()
        {
            if ((!IsActive()) || (m_VerticalFit == FitMode.Unconstrained))
                return;

            base.SetLayoutVertical();
            var thisRectTransform = GetComponent<RectTransform>();
            var thisSizeDelta = thisRectTransform.sizeDelta;

            foreach (var it in SynchronizeList)
            {
                if (it.TargetTransform == null)
                    continue;

                var syncTransform = it.TargetTransform.sizeDelta;
                syncTransform.y = Mathf.Min(Mathf.Max(thisSizeDelta.y + it.VerticalOffset, it.VerticalMinSize), it.VerticalMaxSize);
                it.TargetTransform.sizeDelta = syncTransform;
            }

        }
    }
}
