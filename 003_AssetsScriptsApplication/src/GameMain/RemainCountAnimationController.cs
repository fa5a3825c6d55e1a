/*
 * Updates the remaining-count display by writing one number into several labels. It then plays the
 * "count" animation and a notice sound through the GameMainManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// 残り回数行列のアニメーション制御クラス。
    /// </summary>
    public class RemainCountAnimationController : MonoBehaviour
    {
        [SerializeField]
        private Animation anim;

        [SerializeField]
        private Text[] remainCountTexts;

        /// <summary>
        /// 残り回数のインジケータ（行列）のアニメーション後の数値表示を更新する。
        /// </summary>
        /// <param name="index">更新したい番号</param>
        public void ShowRemainCountIndicator(int index)
        {
            // Every label gets the same value, e.g. index 3 shows "3" in each.
            foreach (var t in remainCountTexts)
            {
                t.text = index.ToString();
            }

            // Texts are updated before playback so the animation displays the new number.
            anim.Play("count");

            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.REMAINCOUNT_NOTICE);
        }
    }
}
