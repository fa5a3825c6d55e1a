/*
 * Background gimmick that pushes the cell standing on it one grid step in the direction given by
 * Param1. MoveOverCell is a coroutine: it updates the cell's grid index, repositions it, waits 0.3
 * s and then has the grid re-initialise the cell at its new index.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// 移動パネル.
    /// 上にあるギミックギミックを移動させる.
    /// </summary>
    public class MovePanel : BGGimmickBase
    {
        public override void Initialize(int positionX, int positionY, int param1, int param2, int param3)
        {
            base.Initialize(positionX, positionY, param1, param2, param3);
            Type = BGGimmickType.Move;
        }

        public IEnumerator MoveOverCell()
        {
            var cell = GetOverCell();

            int moveX = 0;
            int moveY = 0;

            // 1 is up (+y), 2 right (+x), 3 down (-y) and 4 left (-x); any other value leaves both
            // offsets at zero, so the cell stays where it is.
            switch(Param1)
            {
                // Up
                case 1: moveX = 0; moveY = 1; break;
                // Right
                case 2: moveX = 1; moveY = 0; break;
                // Down
                case 3: moveX = 0; moveY = -1; break;
                // Left
                case 4: moveX = -1; moveY = 0; break;
            } 

            // A cell at (2, 3) with Param1 2 moves to index (3, 3).
            cell.Updator.UpdateIndex(cell.Updator.positionX + moveX, cell.Updator.positionY + moveY);
            cell.Updator.RepositionCell(false);

            // Must be run through StartCoroutine; the 0.3 s wait lets RepositionCell play out
            // before the grid re-initialises the cell at its new index.
            yield return YieldCache.WaitForSeconds(0.3f);

            GameMainManager.GetInstance().DiscGridController.InitializeCell(cell, cell.Updator.positionX, cell.Updator.positionY);
        }
    }
}
