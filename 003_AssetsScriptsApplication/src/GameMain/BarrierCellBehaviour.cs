/*
 * Defines the fence cell. It cannot be moved, tapped or colour-matched. Its PokeRelated is empty,
 * so the removal of a neighbouring cell leaves it unchanged.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// 柵マスの時のセルの振る舞い定義
    /// </summary>
    public class BarrierCellBehaviour : CellBehaviour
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
            // The fence applies one fixed render and does not read any of its params.
            cellController.ApplyRender(CellController.CellType.Barrier);
        }

        /// <summary>
        /// エディタによって初期化
        /// </summary>
        public override void InitializeOnLevelEditor()
        {
            // The level editor seeds param1 with 3 without calling the base version, which does
            // nothing. The fence render ignores this value.
            param1 = 3;
            UpdateRender();
        }

		/// <summary>
		/// セル削除処理
		/// </summary>
		/// <param name="origin"></param>
		public override void PokeRelated(CellController origin)
		{
		}
    }
}
