/*
 * Base class for home-screen dialogs that wires the back key to the dialog's life cycle. The back
 * key is ignored from Show until the open animation ends, and after that it goes to the cancel
 * button. ReqEndDialog releases these redirects before starting the close animation, and
 * EndAnimationCallBack hides the dialog through HomeDialogManager.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using System;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    public class HomeDialogBase : DialogBase
    {
        public bool isTutorial;

        protected IDisposable dispose;
        protected IDisposable tutorialDispose;

        public virtual void Show()
        {
            // The cancel-button subscription is released, and the back key is ignored while the
            // dialog opens.
            cancelButtonDispose.Dispose();
            dispose = BackKeyEvent.AsInterface().IgnoreClick();
            HomeDialogManager.Instance.Show(this);
        }

        public void ShowTutorial()
        {
            // ShowTutorial takes its own ignore handle, which is released only in ReqEndDialog.
            // isTutorial is set before Show so overrides can read it.
            tutorialDispose = BackKeyEvent.AsInterface().IgnoreClick();
            isTutorial = true;
            Show();
        }

        public override void StartAnimationCallBack()
        {
            base.StartAnimationCallBack();

            // 前回のが残っていたら、Dispose してから生成する
            if (dispose != null)
            {
                dispose.Dispose();
            }

            // The open-time ignore handle is replaced by a redirect to the cancel button.
            dispose = BackKeyEvent.AsInterface().RedirectTo(cancelButton);
        }

        public override void EndAnimationCallBack()
        {
            HomeDialogManager.Instance.Hide(this);
            isTutorial = false;
        }
        public override void ReqEndDialog()
        {
            if (dispose != null)
            {
                dispose.Dispose();
            }
            if (tutorialDispose != null)
            {
                tutorialDispose.Dispose();
            }

            // Both back-key handles are released before the close animation starts.
            DialogManager.Instance.EndDialogAnimation(this);
            IsFinish = true;
        }
    }
}
