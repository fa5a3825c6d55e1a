/*
 * Runs the puzzle-resume confirmation dialog: it fills its texts from the caller's Hashtable, maps
 * the device back key to a button and reports the player's choice. Initialize binds the confirm
 * and cancel clicks to CloseController, which ends the back-key redirect and ends the base
 * controller with a Hashtable whose "confirm" entry is true or false. StartController runs on each
 * opening, as DialogController.OpenDialog calls it.
 */
using System.Collections;
using UnityEngine;
using Assets.Scripts.Application.Interactions;
using UnityEngine.UI;
using Button = Assets.Scripts.Application.UI.UIButton;

namespace Assets.Scripts.Application.Title
{
    public class PuzzleResumeDialogController : DialogControllerBase
    {
        /// <summary>
        /// Keys for the text Hashtable passed as param; lookups use these enum values, so string
        /// keys such as "Title" are not found.
        /// </summary>
        public enum TextKey
        {
            Title,
            Text,
            Caution,
            Confirm,
            Cancel,
        }

        [SerializeField]
        private Text titleText = null;

        [SerializeField]
        private Text textText = null;

        [SerializeField]
        private Text cautionText = null;

        [SerializeField]
        private Text confirmText = null;

        [SerializeField]
        private Text cancelText = null;

        [SerializeField]
        private Button confirmButton = null;

        [SerializeField]
        private Button cancelButton = null;

        /// <summary>
        /// Handle of the current back-key redirect; disposing it ends the redirect.
        /// </summary>
        private System.IDisposable backKeyEvent = null;

        public override void Initialize()
        {
            base.Initialize();

            if (confirmButton != null)
            {
                confirmButton.onClick.AddListener(() =>
                {
                    CloseController(true);
                });
            }

            if (cancelButton != null)
            {
                cancelButton.onClick.AddListener(() =>
                {
                    CloseController(false);
                });
            }
        }

        public override void StartController(object param, System.Action<Hashtable> returnCallback)
        {
            // A redirect left over from an earlier opening is released first, so two redirects
            // never stack.
            if (backKeyEvent != null)
            {
                backKeyEvent.Dispose();
                backKeyEvent = null;
            }

            // 戻るボタンの動作をキャンセルか決定に書き換えます
            if (cancelButton != null)
            {
                // Back acts as cancel and so returns confirm false; without a cancel button it
                // falls back to confirm.
                backKeyEvent = Application.Interactions.BackKeyEvent.AsInterface().RedirectTo(cancelButton);
            }
            else if (confirmButton != null)
            {
                backKeyEvent = Application.Interactions.BackKeyEvent.AsInterface().RedirectTo(confirmButton);
            }

            // A param that is not a Hashtable, null included, leaves the texts as they were from
            // the prefab or the last opening. Each value is cast to string, so a non-string value
            // throws InvalidCastException.
            Hashtable textDic = param as Hashtable;
            if (textDic != null)
            {
                if (titleText != null && textDic.ContainsKey(TextKey.Title))
                {
                    titleText.text = (string)textDic[TextKey.Title];
                }

                if (textText != null && textDic.ContainsKey(TextKey.Text))
                {
                    textText.text = (string)textDic[TextKey.Text];
                }

                if (cautionText != null && textDic.ContainsKey(TextKey.Caution))
                {
                    cautionText.text = (string)textDic[TextKey.Caution];
                }

                if (confirmText != null && textDic.ContainsKey(TextKey.Confirm))
                {
                    confirmText.text = (string)textDic[TextKey.Confirm];
                }

                if (cancelText != null && textDic.ContainsKey(TextKey.Cancel))
                {
                    cancelText.text = (string)textDic[TextKey.Cancel];
                }
            }

            // Base startup runs after the texts are filled, so they are already in place when it
            // starts.
            base.StartController(param, returnCallback);
        }

        private void CloseController(bool confirm)
        {
            if (backKeyEvent != null)
            {
                backKeyEvent.Dispose();
                backKeyEvent = null;
            }
            // Example: tapping cancel or pressing back yields a table holding only "confirm" =
            // false.
            Hashtable returnValue = new Hashtable();
            returnValue.Add("confirm", confirm);
            EndController(returnValue);
        }
    }
}
