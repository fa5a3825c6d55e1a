/*
 * Defines the amoeba cell. It can be tapped. It spreads by dividing into a randomly picked plain
 * neighbour. When a neighbouring removal hits it, it turns back into a plain cell instead of
 * disappearing. Both of its removal routes set the GameProgress AmebaDeleted flag. UpdateRender
 * needs the controller bound by Initialize, because it applies the Ameba render and then seeds the
 * base image from the cell colour.
 */
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// アメーバマスの時のセルの振る舞い定義
    /// </summary>
    public class AmebaCellBehaviour : CellBehaviour
    {
        public override bool Tappable()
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
        /// エディタによって初期化
        /// </summary>
        public override void InitializeOnLevelEditor()
        {
            base.InitializeOnLevelEditor();
            UpdateRender();
        }

        /// <summary>
        /// ビュー反映処理
        /// </summary>
        public override void UpdateRender()
        {
            // ApplyRender must run first so that CurrentRender is the AmebaRender that the cast on
            // the next line expects.
            cellController.ApplyRender(CellController.CellType.Ameba);
            (cellController.CurrentRender as AmebaRender).InitBaseImage(cellController.colorType);
        }
        

        //上下左右に空いている枠があるかどうか
        public bool EnableDivide()
        {
           return cellController.Updator.CrossList.Where(a => a.behaviourType == CellController.CellType.Default).Count() > 0;
        }

        public void Division()
        {
            var allies = cellController.Updator.CrossList.Where(a => a.behaviourType == CellController.CellType.Default).ToArray();
            // Random.Range with int bounds excludes the maximum, so the index lies in 0..Length-1.
            // This needs at least one Default neighbour, which is the condition EnableDivide
            // tests.
            CellController target = allies[UnityEngine.Random.Range(0, allies.Length)];
            cellController.GetRenderBase<AmebaRender>().StartDivideAnimation(target);
        }

        /// <summary>
        /// セル削除処理
        /// </summary>
        public override void Poke()
        {
            cellController.PopCellEffect();
            // RemoveCell pokes the cross neighbours, records the removal and deactivates this
            // cell.
            RemoveCell();
            GameMainManager.GetInstance().StageManager.GameProgress.AmebaDeleted = true;
        }

		/// <summary>
		/// セル削除処理(関連爆発)
		/// </summary>
		/// <param name="origin"></param>
		public override void PokeRelated(CellController origin)
		{
			AddRemoveCount ();
            GameMainManager.GetInstance().StageManager.GameProgress.AmebaDeleted = true;

            GimmickParticlePrefabSet gimmickParticleSet = GameMainManager.GetInstance().ResourceManager.GetGimmickParticleSet(cellController.behaviourType);
            PopEffect(gimmickParticleSet.breakEffect, 3.0f);
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.REMOVE_AMEBA);

			// Unlike Poke, the cell is not deactivated here. It becomes a Default cell with param
			// 0, so the square stays filled.
			cellController.ChangeBehaviour (CellController.CellType.Default, 0);
		}

        public override void DeclineOrRemoveCell()
        {
            // One hit on the HP path clears the amoeba outright, with no param1 countdown. Ameba's
            // PokeRelated never reads origin, so null is passed.
            PokeRelated(null);
        }

	}
}
