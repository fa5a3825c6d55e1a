/*
 * A Graphic that emits no geometry, so it draws nothing, yet still receives UI pointer raycasts
 * over its rect because raycastTarget is forced on in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.UI
{
    [AddComponentMenu("Brarevel/UI/UIInvisibleImage")]
    public class UIInvisibleImage : Graphic
    {
        protected override void Awake()
        {
            base.Awake();
            this.raycastTarget = true;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            base.OnPopulateMesh(vh);
            vh.Clear();
        }
    }
}
