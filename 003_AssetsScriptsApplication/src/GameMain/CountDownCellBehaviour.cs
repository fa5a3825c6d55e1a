/*
 * Defines the countdown cell, drawn through a BombRender. param1 holds the remaining count, and
 * CountDown lowers it and reports when it reaches zero. The starting value is saved at Initialize
 * so that OnContinue can restore it and replay a shrink on the bomb.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// カウントダウンマスの時のセルの振る舞い定義
    /// </summary>
    public class CountDownCellBehaviour : CellBehaviour
    {
        public CountDownCellBehaviour()
        {
        }

        private int defaultCount;

        /// <summary>
        /// セルを初期化
        /// </summary>
        /// <param name="cellController"></param>
        public override void Initialize(CellController cellController)
        {
            base.Initialize(cellController);
            // param1 must already hold the starting count when Initialize runs, because this saved
            // value is what OnContinue restores.
            defaultCount = param1;
            UpdateRender();
        }

        /// <summary>
        /// ビュー反映処理
        /// </summary>
        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.CountDown);
            cellController.GetRenderBase<BombRender>().ApplyCount(param1);
        }

        /// <summary>
        /// エディタによって初期化
        /// </summary>
        public override void InitializeOnLevelEditor()
        {
            // The level editor starts a new countdown cell at 3.
            param1 = 3;
            UpdateRender();
        }

        /// <summary>
        /// ビューをエディタ上から操作
        /// </summary>
        public override void OnChangeParamAtEditor()
        {
            UpdateRender();
        }

		/// <summary>
		/// セル削除処理
		/// </summary>
		public override void RemoveCell()
		{
			GameMainManager.GetInstance().DiscController.cellList.Remove(cellController);
			cellController.Updator.OnRemoveEvent();
			// There is no neighbour poking and no AddRemoveCount here; the cell is only
			// unregistered and hidden.
			cellController.gameObject.SetActive(false);
		}

        /// <summary>
        /// コンテニュー用
        /// </summary>
        public void OnContinue()
        {
            param1 = defaultCount;
            cellController.GetRenderBase<BombRender>().ApplyCount(param1);
            cellController.GetRenderBase<BombRender>().Shrink();
        }

        /// <summary>
        /// カウントを減らす。0になったらtrue
        /// </summary>
        /// <returns></returns>
        public bool CountDown()
        {
            // Example: 3 becomes 2, the label shows 2 and false is returned. 1 becomes 0, the
            // label is left unchanged and true is returned. Only an exact 0 returns true, so a
            // count already at 0 goes to -1 and returns false.
            param1--;
            if (param1 != 0)
            {
                cellController.GetRenderBase<BombRender>().ApplyCount(param1);
            }
            return (param1==0);
        }
    }
}
