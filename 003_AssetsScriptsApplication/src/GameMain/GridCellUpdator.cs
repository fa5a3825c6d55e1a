/*
 * Keeps a cell's grid coordinates and animates it to the matching world position. Coordinates here
 * start at 0, while the grid controller uses signed ones, so each conversion subtracts GridHalf
 * and GetYIndexFromPosition adds it back. UpdateIndex only records the coordinates and flags a
 * change; RepositionCell later moves the cell only when that flag is set. The move is either one
 * short DOTween move or, if InitWarp was called, a HOTween chain through each recorded gate. When
 * the move ends, DropAnimation gives the child sprite a bounce if `moved` is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Holoville.HOTween;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// グリッドで管理するセルの状態更新を行うクラス
    /// </summary>
    public class GridCellUpdator : CellUpdator {

        int x;

        int y;

        /// <summary>
        /// Checked by DropAnimation; when false, the cell arrives with no bounce.
        /// </summary>
        public bool moved;
        public bool tweened;

        public int positionX {
            get {
                return x;
            }
            private set {
                x = value;
            }
        }
        public int positionY {
            get {
                return y;
            }
            private set {
                y = value;
            }
        }

        /// <summary>
        /// 画面内の衝突判定を行うセルのリストを取得する
        /// </summary>
        public override CellController[] collideList {
            get {
                var grid = GameMainManager.GetInstance().DiscGridController;
                return grid.GetCollideList(x, y);
            }
        }

        /// <summary>
        /// 指定されたインデックスと、
        /// 十字が被っている要素を返す
        /// </summary>
        public List<CellController> CrossList {
            get {
                // Cells from collideList in the same row or column as this one, with null slots
                // skipped.
                return collideList.Where(arg => arg != null && (arg.Updator.positionX == positionX || arg.Updator.positionY == positionY)).ToList();
            }
        }

        bool updatedIndex;
        
        public bool UpdatedIndex {
            get {
                return updatedIndex;
            }
            set {
                updatedIndex = value;
            }
        }

        public void UpdateIndex(int x, int y) {
            // Example: moving from (2,4) to (2,5) sets the flag, and a second call with (2,5)
            // clears it, so RepositionCell would then do nothing.
            updatedIndex = this.x != x || this.y != y;

            this.x = x;
            this.y = y;
        }

        public void InitializeIndex(int x, int y, bool popOuter = true) {
            UpdateIndex(x, y);

            // Registers the cell with the grid before placing it, so the grid holds it at these
            // coordinates.
            GameMainManager.GetInstance ().DiscGridController.InitializeCell (cellController, x, y);
            transform.position = GetPositionFromIndex (popOuter);
            // A popped cell starts one grid range outside its slot and must fall in, so the flag
            // is forced on even if the coordinates did not change.
            if (popOuter) {
                updatedIndex = true;
            }
        }

        List<WarpIndex> warpList = new List<WarpIndex>();

        public void InitWarp(CellController inGate, CellController outGate) {
            // Stores the gate positions as signed grid coordinates taken now; each call adds one
            // more hop for the next RepositionCell.
            warpList.Add(
                new WarpIndex() {
                    startX = inGate.Updator.positionX - GameMainManager.GetInstance().DiscGridController.GridHalf,
                    startY = inGate.Updator.positionY - GameMainManager.GetInstance().DiscGridController.GridHalf,
                    endX = outGate.Updator.positionX - GameMainManager.GetInstance().DiscGridController.GridHalf,
                    endY = outGate.Updator.positionY - GameMainManager.GetInstance().DiscGridController.GridHalf,
                }
            );
        }

        public void RepositionCell(bool isFirstFall = false) {
            if (!updatedIndex) {
                return;
            }
            updatedIndex = false;

            // Completes any running bounce first, so its last step puts the child back at its
            // local origin before the new move.
            seq.Kill (true);

            if (warpList.Count == 0) {
                transform.DOMove(GetPositionFromIndex(), 0.1f)
                    .SetEase(isFirstFall ? Ease.InSine : Ease.Linear)
                    .OnComplete(() => DropAnimation());
            }
            else {
                // All gate hops and the final move share 0.2 s. Example: with one warp, the cell
                // moves to the entry gate in 0.1 s, jumps to the exit gate, then reaches its slot
                // in another 0.1 s.
                float warpMoveSpeed = 0.2f / (warpList.Count + 1);

                float waitTime = 0;

                foreach(var warp in warpList) {
                    HOTween.To(
                        this.transform, warpMoveSpeed,
                        new TweenParms()
                            .Delay(waitTime)
                            .Prop("position",
                                GameMainManager.GetInstance().DiscGridController.GetGridPositionByIndex
                                    (warp.startX,
                                     warp.startY
                                    )
                            )
                            .Ease(EaseType.Linear)
                            .OnComplete(() => {
                                // The jump to the exit gate happens instantly at the end of this
                                // hop.
                                transform.position = GameMainManager.GetInstance().DiscGridController.GetGridPositionByIndex(warp.endX, warp.endY);
                            })
                    );
                    // Delays add up so the hops play one after another.
                    waitTime += warpMoveSpeed;
                }
                HOTween.To(
                    this.transform, warpMoveSpeed,
                    new TweenParms()
                        .Delay(waitTime)
                        .Prop("position", GetPositionFromIndex())
                        .Ease(EaseType.EaseInCubic)
                        .OnComplete(() => DropAnimation())
                );

                // Cleared once the tweens are set up, so later moves do not warp again.
                warpList.Clear();
            }
        }

        /// <summary>
        /// 位置を元に戻す
        /// ボムセルの落下用
        /// </summary>
        public void ResetCellPosition() {
            transform.position = GetPositionFromIndex();
        }

        /// <summary>
        /// ドロップアニメーションを行う
        /// </summary>
        public void DropAnimation() {
            if (moved) {
                // The bounce starts from the child's current offset and goes 10 units up along the
                // curve over boundSpeed; the final callback snaps the child back to zero.
                tempLocalPosition = transform.GetChild(0).localPosition;
                seq = DOTween.Sequence();
                seq.Append(transform.GetChild(0).DOLocalMove(tempLocalPosition + Vector3.up * 10, boundSpeed).SetEase(dropAnimationCurve));
                seq.AppendCallback(() => transform.GetChild(0).localPosition = Vector3.zero);

                seq.Play();
            }
        }

        Vector3 tempLocalPosition;
        DG.Tweening.Sequence seq;

        /// <summary>
        /// 削除時の処理、nullセルに入れ替える
        /// </summary>
        public override void OnRemoveEvent() {
            // Empties this cell's slot in the grid; x and y are left unchanged.
            GameMainManager.GetInstance().DiscGridController.InitializeCell(null, x, y);
        }

        public AnimationCurve dropAnimationCurve;
        public float boundSpeed = 0.2f;

        /// <summary>
        /// 自身の所在するYインデックスの取得、主に補充セルの処理のために、グリッド上外に座す記号化したものを返す
        /// </summary>
        /// <returns></returns>
        public int GetYIndexFromPosition() {
            int rawIndex = GameMainManager.GetInstance().DiscGridController.GetYIndexFromPosition(transform.position);
            // Example: with GridHalf 3, a signed index of -3 gives 0; positions outside the grid
            // give indices outside its range.
            return rawIndex + GameMainManager.GetInstance().DiscGridController.GridHalf;
        }

        /// <summary>
        /// 内部インデックスから位置情報の取得
        /// </summary>
        /// <returns></returns>
        public Vector3 GetPositionFromIndex(bool isOuter = false) {
            // Example: with GridHalf 3, x 5 becomes signed index 2.
            int indexX = x - GameMainManager.GetInstance().DiscGridController.GridHalf;
            int indexY = y - GameMainManager.GetInstance().DiscGridController.GridHalf;

            if (isOuter) {
                // Moves the position one full GridRange further along Y, outside the grid, for
                // cells that pop in.
                indexY += GameMainManager.GetInstance().DiscGridController.GridRange;
            }
            return GameMainManager.GetInstance().DiscGridController.GetGridPositionByIndex(indexX, indexY);
        }
    }
}
