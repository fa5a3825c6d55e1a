/*
 * Maintains two chains of connection-line objects, one for the player's path and one for a
 * background path. Each chain is kept as an ordered list, with a separate pool of every instance
 * created for reuse. Adding a line takes an inactive pooled line or instantiates one, parents it
 * under connectRoot, initializes it on the cell and links the previous tail to it with SetNext.
 * Removing from the tail deactivates the line and clears the new tail's link. Only changes to the
 * player's path play a select sound, keyed on the path length.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class ConnectLineManager : MonoBehaviour
    {
        [SerializeField]
        private Transform connectRoot;

        [SerializeField]
        private ConnectLineController connectLinePrefab;

        /// <summary>
        /// lineList holds the current path in order from first to last cell. lineCache holds every
        /// instance ever created, active or not.
        /// </summary>
        private List<ConnectLineController> lineList = new List<ConnectLineController>();
        private List<ConnectLineController> lineCache = new List<ConnectLineController>();

        private List<ConnectLineController> bgLineList = new List<ConnectLineController>();
        private List<ConnectLineController> bgLineCache = new List<ConnectLineController>();

        public void AddConnectLineOnBackground(CellController cell)
        {
            ConnectLineController line = null;
            // A pooled line is reusable only while its object is inactive, which Deactivate is
            // relied on to set.
            if (!bgLineCache.Any(arg => !arg.gameObject.activeSelf))
            {
                line = Instantiate(connectLinePrefab);
                bgLineCache.Add(line);
            }
            else
            {
                line = this.bgLineCache.First(arg => !arg.gameObject.activeSelf);
                line.gameObject.SetActive(true);
            }
            line.transform.SetParent(this.connectRoot);
            line.transform.localScale = Vector3.one;
            line.Initialize(cell);
            this.bgLineList.Add(line);
            if (this.bgLineList.Count > 1)
            {
                // The previous tail is linked to the new line so the drawn path stays continuous.
                this.bgLineList[bgLineList.Count - 2].SetNext(line);
            }
        }

        public void RemoveConnectLineOnBackground()
        {
            if (this.bgLineList.Count == 0)
            {
                return;
            }
            var tmp = this.bgLineList[this.bgLineList.Count - 1];
            this.bgLineList.Remove(tmp);
            tmp.Deactivate();

            if (this.bgLineList.Count == 0)
            {
                return;
            }
            var lastLine = this.bgLineList[this.bgLineList.Count - 1];
            // The new tail is unlinked so it no longer points at the line just removed.
            lastLine.SetNext(null);
        }

        public void ClearConnectLineOnBackground()
        {
            foreach (var list in bgLineList)
            {
                list.Deactivate();
            }
            // Cleared lines stay in bgLineCache for reuse. Only the ordered list is emptied.
            this.bgLineList.Clear();
        }

        public void AddConnectLine(CellController cell)
        {
            ConnectLineController line = null;
            if (!this.lineCache.Any(arg => !arg.gameObject.activeSelf))
            {
                line = Instantiate(connectLinePrefab);
                this.lineCache.Add(line);
            }
            else
            {
                line = this.lineCache.First(arg => !arg.gameObject.activeSelf);
                line.gameObject.SetActive(true);
            }
            line.transform.SetParent(this.connectRoot);
            line.transform.localScale = Vector3.one;
            line.Initialize(cell);
            this.lineList.Add(line);
            if (this.lineList.Count > 1)
            {
                this.lineList[lineList.Count - 2].SetNext(line);
            }
            
            // The sound uses the new length, so selecting a third cell calls PlaySelectSE(3).
            GameMainManager.GetInstance().GameMainAudioManager.PlaySelectSE(this.lineList.Count);
        }

        public void RemoveConnectLine()
        {
            if (this.lineList.Count == 0)
            {
                return;
            }
            var tmp = this.lineList[this.lineList.Count - 1];
            this.lineList.Remove(tmp);
            //MEMO Deactivateの前に持ってきてる
            GameMainManager.GetInstance().GameMainAudioManager.PlaySelectSE(this.lineList.Count);
            tmp.Deactivate();

            if (this.lineList.Count == 0)
            {
                return;
            }
            var lastLine = this.lineList[this.lineList.Count - 1];
            lastLine.SetNext(null);
        }

        /// <summary>
        /// Drops the oldest line from the front of the path. It plays no sound and leaves the
        /// remaining links unchanged.
        /// </summary>
        public void RemoveConnectLineForward()
        {
            if (this.lineList.Count == 0)
            {
                return;
            }
            var tmp = this.lineList.First();
            this.lineList.Remove(tmp);
            tmp.Deactivate();
        }

        public void ClearConnectLine()
        {
            foreach (var list in lineList)
            {
                list.Deactivate();
            }
            // Deactivated lines remain in lineCache for later AddConnectLine calls.
            this.lineList.Clear();
        }
    }
}
