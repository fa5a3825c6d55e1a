/*
 * Makes a cell an obstacle that cannot be tapped and never matches a colour, drawn with the
 * Obstacle render variant Param1 - 1, clamped at zero. A poke from a related cell plays the
 * obstacle decline sound and then declines it, and RemoveCell removes it without an effect.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	/// <summary>
	/// 障害物ギミック.
	/// </summary>
	public class ObstacleCellBehaviour : CellBehaviour 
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
            cellController.ApplyRender(CellController.CellType.Obstacle, Mathf.Max(Param1 - 1, 0));
		}

        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Obstacle, Mathf.Max(Param1 - 1, 0));
        }

        public override void InitializeOnLevelEditor()
        {
            // The editor default strength of 3 selects variant 2; this call keys the render on
            // behaviourType rather than the Obstacle key used above.
            Param1 = 3;
            cellController.ApplyRender(cellController.behaviourType, Param1 - 1);
        }

        public override void PokeRelated(CellController origin)
		{
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.DECLINE_OBSTACLE);
            DeclineOrRemoveCell();
        }

        public override void RemoveCell()
        {
            RemoveCellWithNoEffect();
        }
    }
}
