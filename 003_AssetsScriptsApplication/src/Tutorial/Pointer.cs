using UnityEngine;

namespace Assets.Scripts.Application.Tutorial
{
    /// <summary>
    /// The pointing hand of a tutorial step, set at an edge or corner of the opening it points to.
    /// </summary>
    public class Pointer : MonoBehaviour
    {
        public struct Option
        {
            public readonly TextAnchor anc;
            public readonly Vector2 offset;

            public Option(TextAnchor anc, Vector2 offset = default(Vector2))
            {
                this.anc = anc;
                this.offset = offset;
            }
        }

        /// <summary>
        /// Places the pointer on the point of target's rect that anc names, moved by offset;
        /// LowerCenter is the middle of its bottom edge.
        /// </summary>
        public Pointer SetPosition(RectTransform target, Option opt)
        {
            var anchor = TutorialUtil.GetAnchor(opt.anc);
            var rect = target.rect;
            transform.position = target.TransformPoint(new Vector3(rect.x + rect.width * anchor.x + opt.offset.x, rect.y + rect.height * anchor.y + opt.offset.y, 0f));
            return this;
        }
    }
}
