/*
 * Defines the block obstacle, which cannot be moved, tapped or colour-matched. Each neighbouring
 * removal costs it one point of param1, and it plays its own decline and break sounds. When it
 * finally breaks it is removed silently, without poking its own neighbours.
 */
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// ブロックマスの時のセルの挙動定義
    /// </summary>
    public class BlockCellBehaviour : ObstacleCellBehaviour
    {
        public override bool Movable()
        {
            return false;
        }

        public override bool Tappable()
        {
            return false;
        }

        public override bool IsSameColor(ColorType color)
        {
            return false;
        }

        /// <summary>
        /// セルを初期化
        /// </summary>
        /// <param name="cellController"></param>
        public override void Initialize(CellController cellController)
        {
            base.Initialize(cellController);

            UpdateRender();
        }

        /// <summary>
        /// ビュー反映処理
        /// </summary>
        public override void UpdateRender()
        {
            // The render stage is param1 minus one, floored at 0. So 3 gives stage 2, 2 gives
            // stage 1, and 1 or 0 gives stage 0.
            cellController.ApplyRender(CellController.CellType.Block, Mathf.Max(param1 - 1, 0));
        }

        /// <summary>
        /// エディタによって初期化
        /// </summary>
        public override void InitializeOnLevelEditor()
        {
            param1 = 3;
            UpdateRender();
        }

        /// <summary>
        /// セル削除処理
        /// </summary>
        /// <param name="origin"></param>
        public override void PokeRelated(CellController origin)
        {
            // Neighbouring removals go through DeclineOrRemoveCell. In the CellBehaviour version,
            // that path calls PlayDeclineSE or PlayBreakSE and then calls RemoveCell when param1
            // runs out.
            DeclineOrRemoveCell();
        }

        public override void PlayDeclineSE()
        {
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.DECLINE_BLOCK);
        }

        public override void PlayBreakSE()
        {
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.DELETE_BLOCK);
        }

        public override void RemoveCell()
        {
            // Routing to RemoveCellWithNoEffect means a broken block does not call PokeRelated on
            // its neighbours or clear the background tap selection, so breaking it starts no
            // chain.
            RemoveCellWithNoEffect();
        }
    }
}
