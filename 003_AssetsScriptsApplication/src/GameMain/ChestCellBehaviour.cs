/*
 * Defines the chest cell. It cannot be tapped or colour-matched but is droppable. Its removal
 * raises GameProgress.ChestCount rather than the gimmick removal tally.
 */
using UnityEngine;
using System.Collections.Generic;
using Quanonia;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// 宝箱マスの時のセルの振る舞い定義
    /// </summary>
    public class ChestCellBehaviour : CellBehaviour
    {
        public override bool Tappable()
        {
            return false;
        }

        public override bool IsSameColor(ColorType color)
		{
			return false;
		}

		public override bool Droppable()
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
        /// ビュー反映処理
        /// </summary>
        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Chest);
        }

        /// <summary>
        /// セル削除処理
        /// </summary>
        public override void RemoveCell()
        {
            GameMainManager.GetInstance().DiscController.cellList.Remove(cellController);
            cellController.Updator.OnRemoveEvent();

            // This RemoveCell skips AddRemoveCount and does not poke neighbours, so ChestCount is
            // the only count that grows.
            GameMainManager.GetInstance().StageManager.GameProgress.ChestCount++;

            cellController.gameObject.SetActive(false);

            GimmickParticlePrefabSet gimmickParticleSet = GameMainManager.GetInstance().ResourceManager.GetGimmickParticleSet(CellController.CellType.Chest);
            // The break effect is spawned after deactivation, since PopEffect only reads the
            // cell's position. It lasts 0.25 seconds.
            PopEffect(gimmickParticleSet.breakEffect, 0.25f);
        }

        /// <summary>
        /// The HP path and the silent removal are both no-ops here. Of the chest's removal members,
        /// only RemoveCell takes it off the board.
        /// </summary>
        public override void DeclineOrRemoveCell()
        {
        }

        public override void RemoveCellWithNoEffect()
        {
        }
    }
}
