/*
 * Confirm runs the caller's OkAction, when given, before ReqEndDialog, because listeners fire in
 * the order they are added; the terms button opens the terms of service dialog.
 */
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Dialog
{
    public class ParentConfirmDialog : DialogBase
    {
        [SerializeField]
        private UIButton confirmButton;
        [SerializeField]
        private UIButton termButton;

        public void InitializeParentConfirmDialog(UnityAction OkAction)
        {
            Initialize ();
            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);
            if(OkAction != null)
                confirmButton.onClick.AddListener(OkAction);
            confirmButton.onClick.AddListener(ReqEndDialog);
            termButton.onClick.AddListener (OnClickTerm);
        }

        void OnClickTerm() {
            DialogManager.CreateTermOfServiceDialog (null);
        }
    }

}
