/*
 * Defines the bell cell, which cannot be moved, tapped or colour-matched. Removals of neighbouring
 * cells wear it down, with param1 counting the hits it has left.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// ベルマスの時のセルの振る舞い定義
    /// </summary>
    public class BellCellBehaviour : CellBehaviour
    {
        public override bool Tappable()
        {
            return false;
        }

        public override bool Movable()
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
            // Initialize only binds the controller here and does not call UpdateRender.
            base.Initialize(cellController);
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
            // Example: with param1 at 3, the third neighbouring removal brings it to 0. That
            // records the removal and turns the square into a Default cell with charge 0.
            param1--;
            if (param1 <= 0)
            {
                AddRemoveCount();
                cellController.ChangeBehaviour(CellController.CellType.Default, 0);
            }
            else
            {
                UpdateRender();
            }
		}
    }
}
