/*
 * Makes a cell an obstacle that cannot be tapped and never matches a colour, drawn with the
 * Obstacle render variant Param1 - 1, clamped at zero. A poke from a related cell declines it, and
 * RemoveCell removes it without an effect.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	/// <summary>
	/// 障害物ギミック.
	/// </summary>
	public class JumpingObstacleCellBehaviour : CellBehaviour 
	{
		public override bool Tappable()
		{
			return false;
		}

		public override bool IsSameColor (ColorType color)
		{
			return false;
		}

		public override void Initialize (CellController cellController)
		{
            base.Initialize(cellController);
            // Param1 of 0 or 1 both select variant 0, and Param1 3 selects variant 2.
            cellController.ApplyRender(CellController.CellType.Obstacle, Mathf.Max(Param1 - 1, 0));
		}

        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Obstacle, Mathf.Max(Param1 - 1, 0));
        }

        public override void InitializeOnLevelEditor()
        {
            // The editor default of 3 selects variant 2, but the key here is the cell's own
            // behaviourType, whereas Initialize and UpdateRender use the Obstacle key.
            Param1 = 3;
            cellController.ApplyRender(cellController.behaviourType, Param1 - 1);
        }

        public override void PokeRelated(CellController origin)
		{
            DeclineOrRemoveCell();
        }

        public override void RemoveCell()
        {
            RemoveCellWithNoEffect();
        }
    }
}
