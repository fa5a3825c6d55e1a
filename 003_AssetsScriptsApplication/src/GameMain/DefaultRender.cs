/*
 * Sets a plain piece's sprite and size from the shared resource manager, given a colour and an
 * index.
 */
using UnityEngine;
using Holoville.HOTween;
using DG.Tweening;


namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// ピースのアニメーション再生クラス
    /// </summary>
    public class DefaultRender : GimmickRenderBase {

        [SerializeField]
        SpriteRenderer baseRender;

        /// <summary>
        /// 指定した色でピースを作る
        /// </summary>
        /// <param name="color"></param>
        public void InitializeRender(ColorType color, int index) {
            baseRender.sprite = GameMainManager.GetInstance ().ResourceManager.GetCellSprite (color, index);
            // Only Random pieces change size by index: 0 gives half scale, 1 three quarters and
            // any other index full size. Every other colour is full size, and because the scale is
            // set on each call, a reused pooled render keeps no size from its last use.
            if (color == ColorType.Random) {
                if (index == 0) {
                    baseRender.transform.localScale = Vector3.one * 0.5f;
                }
                else if (index == 1) {
                    baseRender.transform.localScale = Vector3.one * 0.75f;
                }
                else {
                    baseRender.transform.localScale = Vector3.one * 1f;
                }
            }
            else {
                baseRender.transform.localScale = Vector3.one * 1f;
            }
        }
    }
}
