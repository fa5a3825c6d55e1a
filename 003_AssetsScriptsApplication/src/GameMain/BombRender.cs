/*
 * Shows a bomb cell's colour sprite and remaining-turn number, and plays its detonation lead-in.
 * StartBombRoutine keeps the callback and scales the object to 120 over 0.5 s; when that ends,
 * CountDown shows 0 and calls the callback. Shrink, which tweens back to 100, is separate and must
 * be called by the owner.
 */
using UnityEngine;
using Holoville.HOTween;

namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// ボムセルの表示クラス
    /// </summary>
    public class BombRender : GimmickRenderBase {

        [SerializeField]
        SpriteRenderer image;

        public void InitBaseImage(ColorType col) {
            image.sprite = GameMainManager.GetInstance ().ResourceManager.GetCellSprite (col);
        }

        [SerializeField]
        GimmickTurnCountController turnCountRender;

        /// <summary>
        /// 残りターンの描写更新
        /// </summary>
        /// <param name="count"></param>
        public void ApplyCount(int count) {
            turnCountRender.InitialzieCount (count);
        }

        /// <summary>
        /// Stored so the tween completion can reach it; each StartBombRoutine call overwrites it.
        /// </summary>
        System.Action onComplete;

        /// <summary>
        /// 起爆までの演出更新処理
        /// </summary>
        public void StartBombRoutine(System.Action onComplete) {
            this.onComplete = onComplete;
            Expand ();
        }

        /// <summary>
        /// 拡大してからX
        /// </summary>
        void Expand() {
            HOTween.To (transform, 0.5f, new TweenParms ()
                .Prop ("localScale", Vector3.one * 120)
                .OnComplete (() => {
                    CountDown ();
                })
            );
        }

        /// <summary>
        /// ボムセルの残ターンを更新する
        /// </summary>
        void CountDown() {
            // The count reads 0 before the caller is told the bomb is ready.
            ApplyCount (0);
            onComplete ();
        }

        /// <summary>
        /// 縮小
        /// </summary>
        public void Shrink() {
            HOTween.To (transform, 0.5f, new TweenParms ()
                .Prop ("localScale", Vector3.one * 100));
        }
    }
}
