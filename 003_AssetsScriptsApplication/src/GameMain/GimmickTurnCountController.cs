/*
 * Shows a gimmick's turn count in a UI Text, replacing the text with the number on each call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// ギミック用ターン表示スクリプト
    /// </summary>
    public class GimmickTurnCountController : MonoBehaviour {

        [SerializeField]
        Text turnCount;

        public void InitialzieCount(int count) {
            turnCount.text = count.ToString ();
        }

    }
}
