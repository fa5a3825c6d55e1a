/*
 * Terms-of-service confirmation dialog built on the base dialog lifecycle. Initialize wires the
 * confirm button to end the dialog with a Hashtable holding "confirm" set to true, and the other
 * button to a coroutine that opens the full terms dialog. The parameter given to StartController
 * is kept so that coroutine can pass it on as an Agreement.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using Assets.Scripts.Application.UI;

using Sollevik;
using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Title
{
    public class TermsOfServiceDialogController : DialogControllerBase
    {
        [SerializeField]
        private UIButton confirmButton = null;
        [SerializeField]
        private UIButton opneTermsButton = null;
        private object argParam = null;

        /// <summary>
        /// <初期化>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            if (this.confirmButton != null)
            {
                this.confirmButton.onClick.AddListener(
                    () =>
                    {
                        this.CloseController(true);
                    });
            }
            if (this.opneTermsButton != null)
            {
                this.opneTermsButton.onClick.AddListener(
                    () =>
                    {
                        this.StartCoroutine(this.OpenTerms());
                    });
            }

        }

        public override void StartController(object param, System.Action<Hashtable> returnCallback)
        {
            // OpenTerms casts this with "as", so a param that is not an Agreement reaches the
            // terms dialog as null.
            this.argParam = param;

            base.StartController(param, returnCallback);
        }

        private void CloseController(bool confirm)
        {
			Hashtable returnValue = new Hashtable();
            returnValue.Add("confirm", confirm);
			
			EndController(returnValue);
        }

        private IEnumerator OpenTerms()
        {
            // Both buttons stay disabled while the terms dialog is open, so neither can be pressed
            // again until that dialog reports IsFinish.
            this.opneTermsButton.enabled = this.confirmButton.enabled = false;
            var dialog = DialogManager.CreateTermOfServiceDialog(this.argParam as Agreement);
            yield return new WaitUntil(() =>
            {
                return dialog.IsFinish;
            });
            this.opneTermsButton.enabled = this.confirmButton.enabled = true;
        }
    }

}
