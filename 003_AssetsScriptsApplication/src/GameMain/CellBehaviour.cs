/*
 * Base class for the per-type behaviour that a CellController delegates to. It answers capability
 * queries (move, tap, drop, colour match), turns the cell's params into a render, and runs the
 * removal paths. Initialize must run first, because every other member dereferences the bound
 * cellController. RemoveCell calls PokeRelated on each cross neighbour, so neighbours can charge,
 * lose hits or change type, and it records the removal in GameProgress through AddRemoveCount.
 * DeclineOrRemoveCell is the hit-point path: it either lowers param1 or falls through to
 * RemoveCell.
 */
using UnityEngine;
using System.Linq;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// マスの動き
    /// セルのBehaviourから呼ばれるゲームを動かす処理はここ集約（Controllerに書かない）
    /// </summary>
    public abstract class CellBehaviour
    {
        #region パラメータ

        /// <summary>
        /// パラメータ1
        /// </summary>
        protected int param1;

        /// <summary>
        /// パラメータ2
        /// </summary>
        protected int param2;

        /// <summary>
        /// パラメータ3
        /// </summary>
        protected int param3;

        #endregion

        /// <summary>
        /// 紐づくセルコントローラー
        /// </summary>
        protected CellController cellController;

        /// <summary>
        /// パラメータ1
        /// </summary>
        public int Param1
        {
            // The meaning of param1 depends on the subclass: charge for Default cells, remaining
            // hits for Bell and Block, and the remaining count for CountDown cells.
            get { return param1; }
            set { param1 = value; }
        }

        /// <summary>
        /// パラメータ2
        /// </summary>
        public int Param2
        {
            get { return param2; }
            set { param2 = value; }
        }

        /// <summary>
        /// パラメータ3
        /// </summary>
        public int Param3
        {
            get { return param3; }
            set { param3 = value; }
        }


        /// <summary>
        /// 連結中も効果が継続するかどうか
        /// </summary>
        /// <returns><c>true</c>, if in chain was effected, <c>false</c> otherwise.</returns>
        public virtual bool EffectLimitedInChain()
        {
            return true;
        }

        /// <summary>
        /// 動かせるかどうか
        /// </summary>
        /// <returns><c>true</c>, if movable was caned, <c>false</c> otherwise.</returns>
        public virtual bool Movable()
        {
            return true;
        }

        /// <summary>
        /// タップ出来るかどうか
        /// </summary>
        /// <returns><c>true</c>, if tappable was caned, <c>false</c> otherwise.</returns>
        public virtual bool Tappable()
        {
            return true;
        }

        /// <summary>
        /// ドロップ出来るかどうか
        /// </summary>
        /// <returns><c>true</c>, if droppable was caned, <c>false</c> otherwise.</returns>
        public virtual bool Droppable()
        {
            return false;
        }

        /// <summary>
        /// セルを初期化
        /// </summary>
        /// <param name="cellController"></param>
        public virtual void Initialize(CellController cellController)
        {
            // Subclasses call this before UpdateRender, because UpdateRender reads cellController.
            this.cellController = cellController;
        }

        /// <summary>
        /// エディタによって初期化
        /// </summary>
        public virtual void InitializeOnLevelEditor()
        {
        }

        /// <summary>
        /// ビュー反映処理
        /// </summary>
        public virtual void UpdateRender()
        {
        }

        /// <summary>
        /// 同じ色として扱うかどうか
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public virtual bool IsSameColor(ColorType color)
        {
            // ColorType.All is a wildcard on either side. Red against All matches, and Red against
            // Blue does not.
            if (cellController.colorType == ColorType.All || color == ColorType.All)
            {
                return true;
            }

            return cellController.colorType == color;
        }

        /// <summary>
        /// 殺す
        /// </summary>
        public void Kill()
        {
            // Only hides the object. Unlike RemoveCell, it leaves cellList, the Updator and the
            // removal counts untouched.
            cellController.gameObject.SetActive(false);
        }

        /// <summary>
        /// 除去数の記録
        /// </summary>
        public void AddRemoveCount()
        {
            //ゲーム進行座標に消去物の記録
            var removeGimmickCountDict = GameMainManager.GetInstance().StageManager.GameProgress.RemoveGimmickCount;
            // The key is seeded with 0 so that the increments below never hit a missing key.
            if (!removeGimmickCountDict.ContainsKey(cellController.behaviourType))
            {
                removeGimmickCountDict.Add(cellController.behaviourType, 0);
            }
            var mission = GameMainManager.GetInstance().StageManager.IsTargetMissionCell(cellController);
            // A null mission means this cell is not a mission target, so it is only counted.
            if (mission == null)
            {
                GameMainManager.GetInstance().StageManager.GameProgress.RemoveGimmickCount[cellController.behaviourType]++;
            }
            else {

                // Default cells fly their colour sprite at the charge stage, capped at 2 like
                // their render. Other types fly their type sprite.
                var spr = (cellController.behaviourType == CellController.CellType.Default)?
                    GameMainManager.GetInstance().ResourceManager.GetCellSprite(cellController.colorType, Mathf.Min(cellController.Behaviour.param1,2)) :
                    GameMainManager.GetInstance().ResourceManager.GetCellTypeSprite(cellController.behaviourType);
                var startPos = GameMainManager.GetInstance().MissionBoardController.GetContentFromMission(mission).cell.transform.position;
                // The trail runs from the cell to the matching mission board slot over 0.75
                // seconds.
                var hermite = new HermiteParam
                {
                    start = cellController.transform.position,
                    end = startPos,
                    duration = 0.75f,
                };
                hermite.GenerateRandomVec(2f);
                var cellType = cellController.behaviourType;
                // The count is raised before UpdateMissionStatus, so the board shows the new total
                // at once instead of waiting for the trail. The trail's completion callback is
                // empty.
                GameMainManager.GetInstance().StageManager.GameProgress.RemoveGimmickCount[cellType]++;
                GameMainManager.GetInstance().MissionBoardController.UpdateMissionStatus();
                GameMainManager.GetInstance().TrailRunner.StartRunTrail(hermite, () =>
                {
                }, spr, 1.5f);
            }
        }

        /// <summary>
        /// セル削除処理
        /// </summary>
        public virtual void RemoveCell()
        {
            // CrossList can hold null entries, and these are skipped.
            var neighbours = cellController.Updator.CrossList;
            for (int i = 0; i < neighbours.Count; i++)
            {
                var neighbour = neighbours[i];
                if (neighbour != null)
                {
                    // Neighbours are poked before OnRemoveEvent, while this cell is still
                    // registered, and they receive it as origin. DefaultCellBehaviour reads
                    // origin.Updator to start its charge effect.
                    neighbour.Behaviour.PokeRelated(cellController);
                }
            }
            cellController.Updator.OnRemoveEvent();

            AddRemoveCount();

            GameMainManager.GetInstance().DiscController.cellList.Remove(cellController);
            // If this cell is part of BackGroundTapList, the whole selection and its connect lines
            // are dropped, not just this cell.
            if (GameMainManager.GetInstance().RootState.BackGroundTapList.Contains(cellController))
            {
                GameMainManager.GetInstance().RootState.BackGroundTapList.Clear();
                GameMainManager.GetInstance().DiscController.ConnectLineManager.ClearConnectLineOnBackground();
            }
            // The cell is deactivated last, after every step that still reads it.
            cellController.gameObject.SetActive(false);
        }

        /// <summary>
        /// セル削除処理
        /// </summary>
        public virtual void RemoveCellWithNoEffect()
		{
			// Does the same bookkeeping as RemoveCell, but without poking neighbours or touching
			// the background tap selection.
			GameMainManager.GetInstance().DiscController.cellList.Remove(cellController);
			cellController.Updator.OnRemoveEvent();
			AddRemoveCount();
			cellController.gameObject.SetActive(false);
		}

		/// <summary>
		/// 別の場所が消されたことによって自分が消されるときの動作
		/// </summary>
		public virtual void DestroyBehaviour()
        {
        }

        /// <summary>
        /// セル削除処理(関連爆発)
        /// </summary>
        /// <param name="origin"></param>
        public virtual void PokeRelated(CellController origin)
        {
        }

        public virtual void PlayDeclineSE(){}
        public virtual void PlayBreakSE(){}

        /// <summary>
        /// セル削除処理(HP表示のやつ用)
        /// </summary>
        public virtual void DeclineOrRemoveCell()
        {
            // Example: param1 at 3 becomes 2, so the decline effect and sound play and the render
            // updates. From 1 it becomes 0, so the break effect and sound play and RemoveCell
            // runs. A param1 that starts at 0 drops to -1 and also breaks.
            param1--;
            GimmickParticlePrefabSet gimmickParticleSet = GameMainManager.GetInstance().ResourceManager.GetGimmickParticleSet(cellController.behaviourType);
            if (param1 > 0)
            {
                PopEffect(gimmickParticleSet.declineEffect, 3.0f);
                PlayDeclineSE();
                UpdateRender();
            }
            else
            {
                PopEffect(gimmickParticleSet.breakEffect, 3.0f);
                PlayBreakSE();
                //基本的にお掃除すると消せるからとりあえず同じやつを通す
                RemoveCell();
            }
        }

        /// <summary>
        /// A null prefab is ignored. Otherwise a copy is spawned at the cell, its scale is reset to
        /// one, and it is destroyed after lifeTime seconds.
        /// </summary>
        protected void PopEffect(GameObject effect, float lifeTime = 3.0f)
        {
            if (effect == null)
            {
                return;
            }

            GameObject popEffect = GameObject.Instantiate(effect);
            popEffect.transform.position = cellController.transform.position;

            popEffect.transform.localScale = Vector3.one;
            GameObject.Destroy(popEffect, lifeTime);
        }

        /// <summary>
        /// タップによって消された
        /// </summary>
        public virtual void Poke()
        {
        }

		/// <summary>
		/// ビューをエディタ上から操作
		/// </summary>
		public virtual void OnChangeParamAtEditor()
        {
            // Goes through cellController.Behaviour, which is whatever behaviour the controller
            // holds at that moment.
            cellController.Behaviour.UpdateRender();
        }

        public virtual void ShrinkAnimation(System.Action callBack)
        {
            // The sequence shrinks the cell to half size in 0.08s, pauses 0.02s, grows it back in
            // 0.05s with InCirc, pauses 0.05s and then runs callBack, about 0.2s in total.
            // callBack is invoked directly, so it must not be null.
            DG.Tweening.Sequence seq = DG.Tweening.DOTween.Sequence();
            seq.Append(cellController.transform.DOScale(Vector3.one * 0.5f, 0.08f));
            seq.AppendInterval(0.02f);
            seq.Append(cellController.transform.DOScale(Vector3.one, 0.05f).SetEase(DG.Tweening.Ease.InCirc));
            seq.AppendInterval(0.05f);
            seq.AppendCallback(() =>
            {
                callBack();
            });
        }
    }
}
