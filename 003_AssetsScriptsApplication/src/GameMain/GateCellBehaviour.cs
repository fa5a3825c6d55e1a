/*
 * Makes a cell a gate that cannot move, cannot be tapped and never matches a colour. It is drawn
 * with the Hole render variant 0 and ignores DeclineOrRemoveCell.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// ゲートギミック.
    /// </summary>
    public class GateCellBehaviour : CellBehaviour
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

        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Hole, 0);
        }

        public override void Initialize(CellController cellController)
        {
            base.Initialize(cellController);
            UpdateRender();
        }

        /// <summary>
        /// Left empty so that declining leaves the gate in place; unlike HoleCellBehaviour,
        /// RemoveCellWithNoEffect is not overridden here.
        /// </summary>
        public override void DeclineOrRemoveCell()
        {
            //Do nothing.
        }
    }
}
