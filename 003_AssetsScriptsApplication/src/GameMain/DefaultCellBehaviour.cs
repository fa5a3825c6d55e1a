/*
 * Defines the plain coloured cell. Its param1 is a charge that grows when neighbouring cells are
 * removed, and it is shown in up to three render stages.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// デフォルトマスの時のセルの振る舞い定義
    /// </summary>
    public class DefaultCellBehaviour : CellBehaviour
    {
		/// <summary>
		/// チャージ
		/// </summary>
		public int Charge
		{
			get { return param1; }
			set { param1 = value;
				// Wildcard All cells never hold a charge: any value set is forced to 0 before the
				// render updates.
				if(cellController.colorType == ColorType.All)
				{
					param1 = 0;
				}
				UpdateRender();
			}
		}

		public bool Charged
		{
			get { 
				// A cell counts as charged from 3 upward, but the render caps at stage 2, so
				// charges 2, 3 and 4 look the same.
				return Charge >= 3;
			}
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
            cellController.ApplyRender(cellController.colorType, Mathf.Min(Charge,2));
        }

        /// <summary>
        /// セル削除処理
        /// </summary>
        public override void Poke()
        {
            cellController.PopCellEffect();
            RemoveCell();
        }

		/// <summary>
		/// セル削除処理(探索で来て爆発)
		/// </summary>
		/// <param name="origin"></param>
		public override void PokeRelated(CellController origin)
		{
			// Skips cells in the current tap chain and cells already queued for charging, so one
			// removal pass adds at most one charge.
			if (GameMainManager.GetInstance().DiscController.tapList.Contains (cellController)
				|| GameMainManager.GetInstance().DiscController.chargeList.Contains(cellController)) {
				return;
			}
			// The next value is fixed now and applied when the charge effect reaches the cell.
			// origin must be non-null, because its Updator gives the effect's start position.
			int nextCharge = Charge + 1;
			GameMainManager.GetInstance().DiscController.SkillGaugeEffectRootController.StartChargeEffect (origin.Updator.GetPositionFromIndex(false),cellController.transform.position,()=>{
				Charge = nextCharge;
			});
			GameMainManager.GetInstance().DiscController.chargeList.Add(cellController);
		}
	}
}
