/*
 * Full-screen image effect that, on every camera render, copies the inspector's mask texture, mask
 * power, mask value and tint color onto the material from ImageEffectBase, then draws the rendered
 * frame through that material.
 */
namespace Brarevel.ImageEffects {
    using UnityEngine;
    using UnityStandardAssets.ImageEffects;

    [ExecuteInEditMode]
    public class Mask : ImageEffectBase {
        public Texture2D mask;
        [Range(0f, 10f)]
        public float maskPower;
        [Range(-1f, 1f)]
        public float maskValue;
        public Color color;

        public Mask() {
        }

        private void OnRenderImage(RenderTexture source, RenderTexture destination) {
            base.material.SetTexture("_MaskTex", this.mask);
            base.material.SetFloat("_MaskPower", this.maskPower);
            base.material.SetFloat("_MaskValue", this.maskValue);
            base.material.SetColor("_Color", this.color);
            // The blit is what writes the destination, so the camera output reaches the screen
            // only through this shader pass.
            Graphics.Blit(source, destination, base.material);
        }
    }
}
