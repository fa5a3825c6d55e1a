/*
 * Runs a confirm dialog in the friend menu. It is deactivated when initialized, fills its title
 * and label from a Hashtable passed as the start parameter, and reports a yes-or-no result through
 * the callback given to StartController. Every button closes the dialog through CloseController,
 * and while the dialog is started the device back key is redirected to one of its buttons. Inside
 * CloseController, the back-key redirect is released before the result is reported and the
 * controller ends.
 */
namespace Assets.Scripts.Application.Menu.Friend
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.UI;
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.Interactions;
    using UniRx;

    public class ConfirmDialogController : DialogControllerBase
    {
        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Text labelText;

        [SerializeField]
        private UIButton closeButton;

        [SerializeField]
        private UIButton confirmButton;

        [SerializeField]
        private UIButton cancelButton;

        Action<bool> returnConfirmCallbak;

        System.IDisposable backKeyEvent;

        protected override void OnInitailize()
        {
            base.OnInitailize();
            gameObject.SetActive(false);
            // Close and cancel both report false and confirm reports true; any button left
            // unassigned is skipped.
            if (closeButton != null)
            {
                closeButton.onClick.AddListener(() => CloseController(false));
            }
            if (confirmButton != null)
            {
                confirmButton.onClick.AddListener(() => CloseController(true));
            }
            if (cancelButton != null)
            {
                cancelButton.onClick.AddListener(() => CloseController(false));
            }
        }

        /// <summary>
        /// Picks the button the back key acts as, preferring close, then cancel, then confirm. A
        /// dialog with only a confirm button therefore treats the back key as confirming.
        /// </summary>
        UIButton GetBackKeyEventButton()
        {
            if (closeButton != null)
            {
                return closeButton;
            }
            if (cancelButton != null)
            {
                return cancelButton;
            }
            if (confirmButton != null)
            {
                return confirmButton;
            }
            return null;
        }

        public override void StartController(FriendListNode node, object param, Action<bool> returnConfirm, Action callback)
        {
            base.StartController(node, param, returnConfirm, callback);
            returnConfirmCallbak = returnConfirm;
            // Any other parameter type is ignored. A missing key or a non-string value leaves the
            // existing text unchanged.
            var p = param as System.Collections.Hashtable;
            if (p != null)
            {
                if (titleText != null)
                {
                    if (p.ContainsKey("title"))
                    {
                        var title = p["title"] as string;
                        if (title != null)
                        {
                            titleText.text = title;
                        }
                    }
                }
                if (labelText != null)
                {
                    if (p.ContainsKey("label"))
                    {
                        var label = p["label"] as string;
                        if (label != null)
                        {
                            labelText.text = label;
                        }
                    }
                }
            }
            var button = GetBackKeyEventButton();
            if (button != null)
            {
                // The handle is kept so CloseController can end the redirect. It is also tied to
                // this component, so the redirect ends if the dialog is destroyed first.
                backKeyEvent = BackKeyEvent.AsInterface().RedirectTo(button).AddTo(this);
            }
        }

        void CloseController(bool confirm)
        {
            // Released first, so the back key stops pressing this dialog's button once it starts
            // closing.
            if (backKeyEvent != null)
            {
                backKeyEvent.Dispose();
                backKeyEvent = null;
            }
            // The result is reported before EndController runs.
            if (returnConfirmCallbak != null)
            {
                returnConfirmCallbak(confirm);
            }
            EndController();
        }
    }

}
