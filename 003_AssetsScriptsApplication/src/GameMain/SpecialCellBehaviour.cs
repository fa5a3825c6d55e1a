/*
 * Special piece built on the Default behaviour, with Param1 exposed as AdditionalCount. It shows
 * the Special render tinted with the cell colour and displaying the count; the level editor
 * default count is 2. A decline removes it without an effect, and pokes from related cells are
 * ignored.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	/// <summary>
	/// フィーバー・スペシャル.
	/// </summary>
	public class SpecialCellBehaviour : DefaultCellBehaviour
	{
		public int AdditionalCount
		{
			get {return Param1;}

			set {Param1 = value;}
		}

		public override void Initialize(CellController cellController)
		{
            base.Initialize(cellController);
            // The Special render is fetched after the base Initialize, so it replaces whatever
            // render that call applied.
            cellController.ApplyRender(CellController.CellType.Special, 0);
            cellController.GetRenderBase<SpecialRender>().InitBaseImage(cellController.colorType);
            cellController.GetRenderBase<SpecialRender>().InitializeCount(Param1);
        }

		public override void InitializeOnLevelEditor ()
		{
            Param1 = 2;
            cellController.ApplyRender(CellController.CellType.Special, 0);
            cellController.GetRenderBase<SpecialRender>().InitBaseImage(cellController.colorType);
            cellController.GetRenderBase<SpecialRender>().InitializeCount(Param1);
        }

        public override void DeclineOrRemoveCell()
		{
            RemoveCellWithNoEffect();
        }

        /// <summary>
        /// Empty override, so a poke from a related cell leaves the count and the render unchanged.
        /// </summary>
        public override void PokeRelated(CellController origin)
        {
        }
    }
}
