/*
 * Base for the component that keeps a cell's state; here the events do nothing and collideList is
 * a plain stored property, so subclasses such as GridCellUpdator supply the real behaviour.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// セルの状態更新を行うクラス
    /// </summary>
    public class CellUpdator : MonoBehaviour {
        [SerializeField]
        protected CellController cellController;

        public virtual CellController[] collideList { get; set; }

        /// <summary>
        /// セルの再登場アニメーションを再生するイベント
        /// </summary>
        public virtual void OnRepopEvent() {}

        /// <summary>
        /// セルの状態を更新するイベント
        /// </summary>
        public virtual void OnRemoveEvent() {}

    }
}
