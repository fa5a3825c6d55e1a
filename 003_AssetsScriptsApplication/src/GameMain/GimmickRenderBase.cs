/*
 * Base for the cell renderers, letting each one move all its sprites to another sorting layer.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// ギミック用アニメーション操作基底クラス
    /// </summary>
    public class GimmickRenderBase : MonoBehaviour {

        protected SpriteRenderer[] sprites;

        [SerializeField]
        protected float animationStep = 0.05f;

        void Awake() {
            // Includes inactive children, so sprites hidden at Awake are moved between layers too.
            sprites = GetComponentsInChildren<SpriteRenderer> (true);
        }

        /// <summary>
        /// チュートリアルなどで活性化するセルを描写を前面に出す
        /// </summary>
        /// <param name="toggle"></param>
        public void ToggleLayer(bool toggle) {
            foreach (var sprite in sprites) {
                // Turning it off always returns the sprites to Default, even after
                // ToggleTutorialLayer put them on Over.
                sprite.sortingLayerName = toggle ? "Mid" : "Default";
            }
        }

        /// <summary>
        /// チュートリアルなどで活性化するセルを描写を前面に出す
        /// </summary>
        /// <param name="toggle"></param>
        public void ToggleTutorialLayer(bool toggle) {
            foreach (var sprite in sprites) {
                sprite.sortingLayerName = toggle ? "Over" : "Default";
            }
        }
    }
}
