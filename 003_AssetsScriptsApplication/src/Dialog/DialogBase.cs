/*
 * Base behaviour shared by dialogs managed by DialogManager. Initialize wires the optional cancel
 * button to ReqEndDialog, keeps it disabled until StartAnimationCallBack, routes the back key to
 * it, shows BlindScreen and resets the flags. ReqEndDialog starts the closing animation and sets
 * IsFinish, and EndAnimationCallBack then asks the manager to delete the dialog.
 */
using System;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;
using UnityEngine;

namespace Assets.Scripts.Application.Dialog
{
    public class DialogBase : MonoBehaviour
    {

        [SerializeField]
        protected UIButton cancelButton;

        public GameObject BlindScreen;

        public bool IsFinish;

        public bool IsDeleteSoftResetOnly;

        public bool IsErrorDialog
        {
            get
            {
                // Without a cancel button this is false; otherwise it tests the ErrorDialog bit in
                // the button's mask.
                return cancelButton != null ? ((cancelButton.InteractableMask & InteractableMask.ErrorDialog) != 0) : false;
            }
        }

        /// <summary>
        /// Holds the handle returned when the back key is redirected to the cancel button.
        /// </summary>
        protected IDisposable cancelButtonDispose;

        public void Initialize()
        {
            if (cancelButton != null)
            {
                cancelButton.onClick.AddListener(ReqEndDialog);
                cancelButton.enabled = false;
                cancelButtonDispose = BackKeyEvent.AsInterface().RedirectTo(cancelButton);
            }

            if (BlindScreen != null)
            {
                BlindScreen.SetActive(true);
            }

            IsFinish = false;
            IsDeleteSoftResetOnly = false;
        }

        public virtual void StartAnimationCallBack()
        {
            if (cancelButton != null)
            {
                cancelButton.enabled = true;
            }
        }

        public virtual void EndAnimationCallBack()
        {
            DialogManager.Instance.DeleteDialog(this);
        }

        public virtual void ReqEndDialog()
        {
            // FetchDialog is called before the end animation starts, and IsFinish is set last.
            DialogManager.Instance.FetchDialog();
            DialogManager.Instance.EndDialogAnimation(this);
            IsFinish = true;
        }
    }
}
