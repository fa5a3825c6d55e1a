/*
 * Defines the empty square, which stays tappable and renders as CellType.No.
 */
using UnityEngine;
using Quanonia;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// 空マスの時のセルの振る舞い定義
    /// </summary>
    public class EmptyCellBehaviour : CellBehaviour
    {
        public override bool Tappable()
        {
            return true;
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
        /// エディタによって初期化
        /// </summary>
        public override void InitializeOnLevelEditor()
        {
            base.InitializeOnLevelEditor();
            UpdateRender();
        }

        /// <summary>
        /// ビュー反映処理
        /// </summary>
        public override void UpdateRender()
        {
            // Both Initialize and InitializeOnLevelEditor call this, so the No render is applied
            // in play and in the level editor.
            cellController.ApplyRender(CellController.CellType.No);
        }
    }
}
