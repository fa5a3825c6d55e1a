/*
 * Makes a cell a lock that cannot be tapped and never matches a colour, with Param1 as its
 * remaining strength. Each DeclineOrRemoveCell or PokeRelated call lowers Param1 by one. While
 * some strength remains it shows the decline particle and re-renders; when it reaches zero it
 * shows the break particle and turns the cell into a Default piece.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain 
{
    /// <summary>
    /// 鍵ギミック.
    /// </summary>
    public class LockCellBehaviour : CellBehaviour 
	{
		public override bool EffectLimitedInChain()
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
            // Selects variant Param1 - 1, clamped at zero, then tints the base with the cell
            // colour; the fetched render must be a LockRender.
            cellController.ApplyRender(cellController.behaviourType, Mathf.Max(Param1 - 1, 0));
            (cellController.CurrentRender as LockRender).InitBaseImage(cellController.colorType);
        }

        public override void Initialize(CellController cellController)
        {
            base.Initialize(cellController);
            UpdateRender();
        }

        public override void InitializeOnLevelEditor()
        {
            Param1 = 3;
            UpdateRender();
        }

        public override void RemoveCell()
        {
            RemoveCellWithNoEffect();
        }

        public override void DeclineOrRemoveCell()
        {
            // Starting from 3: the first call leaves 2 and declines, the second leaves 1 and
            // declines, and the third reaches 0 and breaks.
            Param1--;

            var info = GameMainManager.GetInstance().ResourceManager.GetGimmickParticleSet(cellController.behaviourType);

            if (Param1 > 0)
            {
                PopEffect(info.declineEffect, 3f);
                PlayDeclineSE();
                UpdateRender();
            }
            else
            {
                PopEffect(info.breakEffect, 3f);
                // The CellType overload keeps the lock's colour, so the freed piece matches its
                // neighbours by that colour.
                cellController.ChangeBehaviour(CellController.CellType.Default, 0);
            }
        }

        public override void PokeRelated(CellController origin)
        {
            Param1--;

            // This path always uses the Lock particle set and plays the DECLINE_LOCK sound, even
            // on the breaking hit, while DeclineOrRemoveCell plays its decline sound only when the
            // lock survives.
            var info = GameMainManager.GetInstance().ResourceManager.GetGimmickParticleSet(CellController.CellType.Lock);

            if (Param1 > 0)
            {
                PopEffect(info.declineEffect, 3f);
                UpdateRender();
            }
            else
            {
                PopEffect(info.breakEffect, 3f);
                cellController.ChangeBehaviour(CellController.CellType.Default, 0);
            }

            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.DECLINE_LOCK);
        }
    }
}
