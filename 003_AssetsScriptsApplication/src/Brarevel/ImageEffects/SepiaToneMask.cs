/*
 * Full-screen effect with the same mask settings as Mask, plus white and whitePower values. All
 * six values are pushed to the ImageEffectBase material on every render before the frame is
 * blitted through it. Because of this, inspector edits show on the next frame, and in edit mode as
 * well.
 */
namespace Brarevel.ImageEffects {
    using UnityEngine;
    using UnityStandardAssets.ImageEffects;

    [ExecuteInEditMode]
    public class SepiaToneMask : ImageEffectBase {
        public Texture2D mask;
        [Range(0f, 10f)]
        public float maskPower;
        [Range(-1f, 1f)]
        public float maskValue;
        public Color color;
        [Range(0f, 1f)]
        public float white = 0.5f;
        /// <summary>
        /// The slider stops at 0.99 rather than 1, but code can still assign values outside this
        /// range.
        /// </summary>
        [Range(0f, 0.99f)]
        public float whitePower = 0.4f;

        public SepiaToneMask() {
        }

        private void OnRenderImage(RenderTexture source, RenderTexture destination) {
            base.material.SetTexture("_MaskTex", this.mask);
            base.material.SetFloat("_MaskPower", this.maskPower);
            base.material.SetFloat("_MaskValue", this.maskValue);
            base.material.SetFloat("_White", this.white);
            base.material.SetFloat("_WhitePower", this.whitePower);
            base.material.SetColor("_Color", this.color);
            Graphics.Blit(source, destination, base.material);
        }
    }
}
