/*
 * Makes a cell a trap that cannot be tapped and never matches a colour. A poke from a related cell
 * springs it: Param1 is subtracted from both the remaining time and the remaining tap count, a
 * sound plays, and the trap is removed without an effect.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	/// <summary>
	/// お邪魔ギミック.
	/// </summary>
	public class TrapCellBehaviour : CellBehaviour 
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
            UpdateRender();
		}

        public override void UpdateRender()
        {
            cellController.ApplyRender(CellController.CellType.Trap, 0);
        }

		public override void OnChangeParamAtEditor ()
		{
			UpdateRender();
		}

        public override void RemoveCell()
        {
            RemoveCellWithNoEffect();
        }

        public override void PokeRelated(CellController origin)
		{
            // The penalty is applied before removal, so the trap's Param1 is still available when
            // it is read.
            Invocation();
            RemoveCell();
        }

		private void Invocation()
		{
            // With Param1 2, RemainTime and RemainTapCount each drop by 2; nothing here stops them
            // from going below zero.
            GameMainManager.GetInstance().StageManager.GameProgress.RemainTime -= this.Param1;
            GameMainManager.GetInstance().StageManager.GameProgress.RemainTapCount -= this.Param1;
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.INVOCATE_TRAP);
        }
    }
}
