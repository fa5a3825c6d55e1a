/*
 * Shows the kirameki count, passed in as a long, as plain text on one label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common{
    /// <summary>
    /// 「きらめき」数表示コントローラー
    /// </summary>
    internal class KiramekiBranchController : ControllerBase{
        // セットアップでわたされる参照
        [SerializeField]
        private GameObject objectBase; // このコントローラがアタッチされているオブジェクトへの参照

        [SerializeField]
        private Text textNumber; // きらめき数表示

        // -----------------------------------------------------
        /// <summary>
        /// きらめき数をセットして表示
        /// </summary>
        public void SetKiramekiValue(long kiramekiValue)
        {
            // The default ToString applies no digit grouping, so 12345 shows as 12345.
            this.textNumber.text = kiramekiValue.ToString();
        }
    }
}
