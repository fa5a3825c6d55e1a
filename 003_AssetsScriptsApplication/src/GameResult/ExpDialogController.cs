/*
 * Coordinates the per-card content controllers of the experience dialog. InitializeExp hides every
 * content, then activates and fills one content per unit slot that holds a card. The card matching
 * the active unit's card_id_3 is marked as center. StartGainExpAnimation and StopAllAnimation
 * forward to the active contents. IsRunningAnimation stays true while any visible content has not
 * finished.
 */
using UnityEngine.UI;
using UnityEngine;
using Assets.Scripts.Application.Service;
using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Proto;

namespace Assets.Scripts.Application.GameResult
{
    /// <summary>
    /// 経験値を獲得を管理するダイアログの全体コントローラー.
    /// </summary>
    public class ExpDialogController: MonoBehaviour
    {
        /// <summary>
        /// パズルの結果.
        /// </summary>
        PuzzleResult result;
        /// <summary>
        /// 対象カードの経験値情報.
        /// </summary>
        [SerializeField] ExpDialogContentController[] contentList;

        /// <summary>
        /// 対象カードの経験値情報を管理するコントローラーContentのリスト.
        /// </summary>
        public ExpDialogContentController[] ContentList
        {
            get {
                return contentList;
            }
        }

        /// <summary>
        /// ダイアログ内で演出を回しているかどうか.
        /// </summary>
        public bool IsRunningAnimation
        {
            get
            {
                // Contents not active in the hierarchy are ignored, so hidden slots never hold the
                // dialog open.
                return contentList.Any(arg => arg.gameObject.activeInHierarchy && !arg.IsCompleteAnimation);
            }
        }

        /// <summary>
        /// 経験値獲得演出の全体初期化を行います.
        /// </summary>
        /// <param name="texturemaker">テクスチャのメーカー.</param>
        public void InitializeExp(TextureMakerController texturemaker)
        {
            // The result is read from PuzzleService rather than passed in.
            result = PuzzleService.PuzzleResult;

            //対象カードの枚数分だけ表示する
            foreach (var content in contentList)
            {
                content.gameObject.SetActive(false);
            }

            //センター判定に使うカードID
            var leaderUnitCardId = UnitService.GetActiveUnit().card_id_3;
            // Unit slot i maps to contentList[i], so contentList needs at least as many entries as
            // result.unit.
            for (int i = 0; i < result.unit.Count; i++)
            {
                if (result.unit[i].card != null)
                {
                    contentList[i].gameObject.SetActive(true);
                    // A card is marked center when its id equals the active unit's card_id_3.
                    contentList[i].InitializeContent(result.unit[i], result.unit[i].card.id == leaderUnitCardId, texturemaker);
                }
                else
                {
                    contentList[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// ローラー演出を開始します
        /// </summary>
        /// <param name="duration">ゲージのTween演出の長さ</param>
        public void StartGainExpAnimation(float duration)
        {
            foreach (var content in contentList)
            {
                // Only contents activated in InitializeExp are started.
                if (content.gameObject.activeSelf)
                {
                    content.StartUpdateGaugeRoutine(duration);
                }
            }
        }

        /// <summary>
        /// 経験値演出を完了します
        /// </summary>
        public void StopAllAnimation()
        {
            foreach (var content in contentList)
            {
                if (content.gameObject.activeSelf)
                {
                    content.ForceCompleteAnimation();
                }
            }
        }
    }
}
