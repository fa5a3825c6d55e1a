/*
 * Shows the player level-up dialog after a puzzle. Initialize compares the player level reported
 * in the result with the level in the stored user data. It fills the level, action-point and
 * follow-limit texts, opens the dialog over the supplied blind and registers OnClickOK for the
 * back key. OnClickOK runs the close animation, then hides the dialog and blind, calls the close
 * callback and releases the back-key registration.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;
using Proto;
using Assets.Scripts.Application.Dialog;
using Brarevel.SE;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.GameResult
{
    public class LevelUpDialogController : MonoBehaviour
    {
        /// <summary>
        /// プレイヤーレベル.
        /// </summary>
        [SerializeField] Text levelText;
        /// <summary>
        /// 行動力
        /// </summary>
        [SerializeField] Text apText;
        /// <summary>
        /// フォローの上限数.
        /// </summary>
        [SerializeField] Text followText;
        /// <summary>
        /// ダイアログ裏のブラインド
        /// </summary>
        [SerializeField] GameObject blind;
        /// <summary>
        /// ダイアログを閉じた時にやる処理.
        /// </summary>
        Action onCloseDialog;
        /// <summary>
        /// 「戻る」ボタン用.
        /// </summary>
        IDisposable backKeyEvent;
        /// <summary>
        /// レベルアップダイアログの初期化を行います。
        /// </summary>
        /// <param name="result">パズル結果.</param>
        /// <param name="onCloseDialog">レベルアップダイアログを閉じた時に行うこと.</param>
        /// <param name="blind">ダイアログをかぶせるブラインド.</param>
        public void Initialize(PuzzleResult result, Action onCloseDialog, GameObject blind)
        {
            // The passed blind replaces the serialized one, and OnClickOK hides it later.
            this.blind = blind;
            blind.gameObject.SetActive(true);
            this.onCloseDialog = onCloseDialog;
            var storedDataLevel = result.stored_data.user.level;
            var resultPlayerLevel = result.player_level;
            // The gain is the levels gained times 3, with player_level as the old level. Going
            // from 10 to 12 gives (12 - 10) * 3 = 6.
            var gotAp = (storedDataLevel - resultPlayerLevel) * 3;
            // The follow limits come from the player master rows at the old and new levels.
            var limitFollowNum = MasterUtil.GetPlayerMasterFromLevel((int)resultPlayerLevel).limit_follow;
            var nextLimitFollowNum = MasterUtil.GetPlayerMasterFromLevel((int)storedDataLevel).limit_follow;
            var localizedLevel = string.Empty;
            LocalizationManager.TryGetTermTranslation("LiveLesson/LabelLevelUpText1", out localizedLevel);
            var localizedPoint = string.Empty;
            LocalizationManager.TryGetTermTranslation("LiveLesson/LabelLevelUpText2", out localizedPoint);
            var localizedFollow = string.Empty;
            LocalizationManager.TryGetTermTranslation("LiveLesson/LabelLevelUpText3", out localizedFollow);
            // The level term gets the old level as {0} and the new level as {1}.
            levelText.text = string.Format(localizedLevel, resultPlayerLevel, storedDataLevel);
            apText.text = string.Format(localizedPoint, gotAp);

            //フォロー数が増えたときは表示する
            if (limitFollowNum != nextLimitFollowNum)
            {
                // The follow line is shown only when the limit changed between the two levels;
                // otherwise it is hidden.
                followText.text = string.Format(localizedFollow, limitFollowNum, nextLimitFollowNum);
            }
            else
            {
                followText.gameObject.SetActive(false);
            }

            DialogManager.Instance.StartDialogAnimation(gameObject, null);
            // The registration is kept so OnClickOK can dispose it, and the back key and the OK
            // button share that path.
            backKeyEvent = BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(OnClickOK);
        }

        /// <summary>
        /// OKボタンを押した時のコールバック.
        /// </summary>
        public void OnClickOK()
        {
            Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
            // Cleanup runs in the completion callback, so the dialog and blind stay visible until
            // the close animation ends.
            DialogManager.Instance.EndDialogAnimation(gameObject, () =>
            {
                blind.gameObject.SetActive(false);
                gameObject.SetActive(false);

                if (onCloseDialog != null)
                {
                    onCloseDialog();
                }
                // The back-key listener is released only after the close callback has run.
                backKeyEvent.Dispose();
            });
        }
    }
}
