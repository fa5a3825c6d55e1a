/*
 * Makes a cell a pit that cannot move, cannot be tapped and never matches a colour, drawn with the
 * Hole render variant 0.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	/// <summary>
	/// 落とし穴ギミック.
	/// </summary>
	public class HoleCellBehaviour : CellBehaviour 
	{
		public override bool Movable ()
		{
			return false;
		}

        public override bool Tappable()
        {
            return false;
        }

        public override bool IsSameColor (ColorType color)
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
        /// Both removal hooks are empty overrides, so neither a decline nor a silent removal takes
        /// the pit off the grid.
        /// </summary>
        public override void DeclineOrRemoveCell()
        {
            //Do nothing.
        }

        public override void RemoveCellWithNoEffect()
        {
            //Do nothing.
        }
    }
}
