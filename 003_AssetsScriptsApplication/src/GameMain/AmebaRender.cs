/*
 * Plays the ameba spreading into a neighbouring cell as a chain of HOTween tweens:
 * StartDivideAnimation stores the target and starts Shrink, whose completion calls MoveChild,
 * whose completion calls Expand. The `over` object shrinks, then the `divide` object is shown at
 * this cell and slid onto the target's position, then both grow back to full scale. Only when the
 * `over` tween finishes does the target cell switch to the Ameba type and the sound play; `divide`
 * is hidden again when its own grow tween ends.
 */
using UnityEngine;
using Holoville.HOTween;

namespace Assets.Scripts.Application.GameMain {
    public class AmebaRender : GimmickRenderBase {

        [SerializeField]
        SpriteRenderer image;

        [SerializeField]
        GameObject over;

        [SerializeField]
        GameObject divide;

        /// <summary>
        /// Set by StartDivideAnimation and read later by the tween callbacks, so starting a second
        /// animation before the first ends changes the target for both.
        /// </summary>
        CellController targetCell;

        /// <summary>
        /// Used both for the shrunk `over` and for the starting size of `divide`, so the two match
        /// when `divide` appears.
        /// </summary>
        [SerializeField]
        float shrinkScale = 0.6f;

        public void InitBaseImage(ColorType col) {
            image.sprite = GameMainManager.GetInstance ().ResourceManager.GetCellSprite (col);
            // `divide` starts hidden; MoveChild shows it only while the spread is playing.
            divide.gameObject.SetActive (false);
        }

        /// <summary>
        /// アメーバが色のセルに侵食を開始するアニメーション
        /// </summary>
        /// <param name="target"></param>
        public void StartDivideAnimation(CellController target) {

            targetCell = target;
            Shrink ();
        }

        /// <summary>
        /// 収縮
        /// </summary>
        void Shrink() {
            HOTween.To (over.transform, 0.2f, new TweenParms ()
                .Prop ("localScale", Vector3.one * shrinkScale)
                .OnComplete (() => {
                    MoveChild ();
                })
            );
        }

        /// <summary>
        /// 中身が伸びる
        /// </summary>
        void MoveChild() {
            // Placed on this cell and sized like the shrunk `over`, so it seems to come out of it.
            divide.transform.position = transform.position;
            divide.transform.localScale = Vector3.one * shrinkScale;
            divide.gameObject.SetActive (true);
            HOTween.To (divide.transform, 0.3f, new TweenParms ()
                .Prop ("position", targetCell.transform.position)
                .OnComplete (() => {
                    Expand ();
                })
            );
        }

        /// <summary>
        /// 拡大
        /// </summary>
        void Expand() {
            HOTween.To (over.transform, 0.2f, new TweenParms ()
                .Prop ("localScale", Vector3.one)
                .OnComplete (() => {
                    targetCell.ChangeBehaviour (CellController.CellType.Ameba);
                    GameMainManager.GetInstance ().GameMainAudioManager.PlaySE (GameMainSEList.REMOVE_AMEBA);
                })
            );
            // Runs alongside the tween above, both 0.2 s, growing `divide` to full scale at the
            // target before hiding it.
            HOTween.To (divide.transform, 0.2f, new TweenParms ()
                .Prop ("localScale", Vector3.one)
                .OnComplete (() => {
                    divide.gameObject.SetActive (false);
                })
            );
        }

    }
}
