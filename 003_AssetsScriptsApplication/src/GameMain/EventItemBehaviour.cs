/*
 * Defines the event item cells. They cannot be tapped or colour-matched but are droppable.
 * Removing one counts it through AddRemoveCount and refreshes the mission board. The three
 * subclasses differ only in the render type they apply.
 */
using UnityEngine;
using System.Collections.Generic;
using Quanonia;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// イベントアイテムマスの時のセルの振る舞い定義
    /// </summary>
    public class EventItemBehaviour : CellBehaviour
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
        /// セル削除処理
        /// </summary>
        public override void RemoveCell()
        {
            GameMainManager.GetInstance().DiscController.cellList.Remove(cellController);
            // The item is counted before UpdateMissionStatus so the board reflects it. This
            // refresh runs whether or not the item is a mission target.
            AddRemoveCount();
            GameMainManager.GetInstance().MissionBoardController.UpdateMissionStatus();

            cellController.Updator.OnRemoveEvent();
            cellController.gameObject.SetActive(false);
            // Reuses the chest break effect, which lasts 0.25 seconds and is spawned after the
            // cell is hidden.
            GimmickParticlePrefabSet gimmickParticleSet = GameMainManager.GetInstance().ResourceManager.GetGimmickParticleSet(CellController.CellType.Chest);
            PopEffect(gimmickParticleSet.breakEffect, 0.25f);
        }

        /// <summary>
        /// The HP path and the silent removal do nothing, so of these removal members only
        /// RemoveCell takes an item off the board.
        /// </summary>
        public override void DeclineOrRemoveCell()
        {
        }

        public override void RemoveCellWithNoEffect()
        {
        }
    }

    /// <summary>
    /// Each size subclass only chooses its render type in UpdateRender, which Initialize calls.
    /// </summary>
    public class Event_SmallBehaviour : EventItemBehaviour
    {
        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Event_Small);
        }
    }

    public class Event_MediumBehaviour : EventItemBehaviour
    {
        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Event_Medium);
        }
    }

    public class Event_LargeBehaviour : EventItemBehaviour
    {
        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Event_Large);
        }
    }
}
