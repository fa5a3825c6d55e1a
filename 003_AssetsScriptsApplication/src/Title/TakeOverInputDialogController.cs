/*
 * Collects a takeover code and a mail address in a dialog and returns them with the player's
 * choice. Initialize binds the buttons, StartController redirects the back key to cancel, and
 * CloseController ends the redirect and returns a Hashtable with "confirm", "code" and "mail".
 */
using System.Collections;
using UnityEngine;
using Assets.Scripts.Application.Interactions;
using UnityEngine.UI;
using Button = Assets.Scripts.Application.UI.UIButton;

namespace Assets.Scripts.Application.Title
{
    public class TakeOverInputDialogController : DialogControllerBase
    {
		[SerializeField]
		private Button confirmButton = null;

		[SerializeField]
		private Button cancelButton = null;

        [SerializeField]
        private InputField code = null;

        [SerializeField]
        private InputField mail = null;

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
            // 戻るボタンの動作をキャンセルに書き換えます
            if (cancelButton != null)
            {
                // A redirect from an earlier opening is disposed before it is replaced.
                if (backKeyEvent != null)
                {
                    backKeyEvent.Dispose();
                }
                backKeyEvent = Application.Interactions.BackKeyEvent.AsInterface().RedirectTo(cancelButton);
            }

            base.StartController(param, returnCallback);
        }

        private void CloseController(bool confirm)
        {
            if (backKeyEvent != null)
            {
                backKeyEvent.Dispose();
                backKeyEvent = null;
            }
            Hashtable returnValue = new Hashtable();
            returnValue.Add("confirm", confirm);
            // Both texts are returned even on cancel, so callers check "confirm" first; code and
            // mail are read without a null check and must be assigned in the inspector.
            returnValue.Add("code", code.text);
            returnValue.Add("mail", mail.text);

            EndController(returnValue);
        }
	}
}
