/*
 * Places a tutorial arrow at an offset from an anchor point of its parent, returning itself so
 * calls can be chained.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Tutorial
{
    public class Arrow : MonoBehaviour
    {
        private RectTransform rectTransform;

        public RectTransform RectTransform
        {
            get
            {
                if (this.rectTransform == null)
                {
                    this.rectTransform = GetComponent<RectTransform>();
                }

                return this.rectTransform;
            }
        }

        public Arrow SetPosition(Vector2 pos, TextAnchor anc)
        {
            var t = this.RectTransform;
            var anchor = TutorialUtil.GetAnchor(anc);
            // With the pivot and both anchors on one point, pos becomes an offset from that point
            // of the parent.
            t.pivot = t.anchorMin = t.anchorMax = anchor;
            t.anchoredPosition = pos;
            return this;
        }
    }
    
}
