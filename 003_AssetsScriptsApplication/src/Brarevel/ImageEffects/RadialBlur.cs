/*
 * Full-screen radial blur. On every camera render it passes the sample count, blur width and
 * center point to the material from ImageEffectBase, then blits the frame through it.
 * ExecuteInEditMode also runs it in the editor.
 */
namespace Brarevel.ImageEffects {
    using UnityEngine;
    using UnityStandardAssets.ImageEffects;

    [ExecuteInEditMode]
    public class RadialBlur : ImageEffectBase {
        /// <summary>
        /// Range only limits the inspector slider to 1..100, and values set from code are not
        /// clamped.
        /// </summary>
        [Range(1f, 100f)]
        public int blurCount = 10;
        [Range(0f, 1f)]
        public float blurWidth = 0.2f;
        [Range(0f, 1f)]
        public float centerX = 0.5f;
        [Range(0f, 1f)]
        public float centerY = 0.5f;

        public RadialBlur() {
        }

        private void OnRenderImage(RenderTexture source, RenderTexture destination) {
            // The count is sent with SetInt, so the shader reads it as a whole number.
            base.material.SetInt("_BlurCount", this.blurCount);
            base.material.SetFloat("_BlurWidth", this.blurWidth);
            base.material.SetFloat("_CenterX", this.centerX);
            base.material.SetFloat("_CenterY", this.centerY);
            Graphics.Blit(source, destination, base.material);
        }
    }
}
