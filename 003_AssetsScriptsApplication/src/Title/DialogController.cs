/*
 * Shows title-screen dialogs over a blind screen and passes each dialog's result back to the
 * caller. Initailize builds a list of layers (here a single one) that maps every DialogType to its
 * serialized controller. It then hides this object and each layer's blind, and initializes all
 * layered and extra controllers. OpenDialog finds the first layer holding the type, shows this
 * object, the blind and the dialog, counts the dialog as open and starts its controller. When the
 * controller ends, the closing animation runs, the counts drop, the blind and this object are
 * hidden once nothing stays open, and only then is the caller's callback invoked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Title
{
	public class DialogController : MonoBehaviour
	{
		public enum DialogType
		{
            CasheClear,
            CasheClearConfirm,
            TakeOver,
            TakeOverInput,
            TakeOverInputConfirm,
            TermsOfService,
            PuzzleResume,
        }

		/// <summary>
		/// Groups dialogs that share one blind screen; activeDialogNum counts how many of them are
		/// open, so the blind stays up until the last one closes.
		/// </summary>
		private class DialogLayer
		{
			public GameObject blindScreenObj;
            public Dictionary<DialogType, DialogControllerBase> dialogDictionary;
            public long activeDialogNum;
        }
        /// <summary>
        /// Pairs the dialog found for a type with the layer that owns it, so the close callback can
        /// update that layer's count and blind.
        /// </summary>
        private class DialogHandle
        {
            public DialogControllerBase dialog;
            public DialogLayer layer;
        }

        [SerializeField]
		private GameObject blindScreenObj;

        [SerializeField]
        private ConfirmDialogController casheClearDialogController;

        [SerializeField]
        private ConfirmDialogController casheClearConfirmDialogController;

        [SerializeField]
        private ConfirmDialogController takeOverDialogController;

        [SerializeField]
		private TakeOverInputDialogController takeOverInputDialogController;

        [SerializeField]
        private ConfirmDialogController takeOverInputConfirmDialogController;

        [SerializeField]
		private TermsOfServiceDialogController termsOfServiceDialogController;

        [SerializeField]
		private PuzzleResumeDialogController puzzleResumeDialogController;

        /// <summary>
        /// Initialized together with the layered dialogs but not placed in any layer, so OpenDialog
        /// cannot find them by type.
        /// </summary>
        [SerializeField]
		private DialogControllerBase[] otherDialogControllers;

        private List<DialogLayer> dialogLayers;

        public void Initailize()
        {
            gameObject.SetActive(false);

            dialogLayers = new List<DialogLayer>();
            dialogLayers.Add(new DialogLayer { 
                blindScreenObj = blindScreenObj,
                dialogDictionary = new Dictionary<DialogType, DialogControllerBase>()
                { 
                    { DialogType.CasheClear, casheClearDialogController },
                    { DialogType.CasheClearConfirm, casheClearConfirmDialogController },
                    { DialogType.TakeOver, takeOverDialogController },
                    { DialogType.TakeOverInput, takeOverInputDialogController },
                    { DialogType.TakeOverInputConfirm, takeOverInputConfirmDialogController },
                    { DialogType.TermsOfService, termsOfServiceDialogController },
                    { DialogType.PuzzleResume, puzzleResumeDialogController },
                },
            });

            foreach (DialogLayer layer in dialogLayers)
            {
                layer.blindScreenObj.SetActive(false);
                layer.activeDialogNum = 0;
                foreach (DialogControllerBase dialog in layer.dialogDictionary.Values)
                {
                    dialog.Initialize();
                }
            }
            foreach (DialogControllerBase otherDialog in otherDialogControllers)
            {
                otherDialog.Initialize();
            }
        }

        public void OpenDialog(DialogType type, Action<Hashtable> returnCallback)
        {
            OpenDialog(type, null, returnCallback);
        }

        public void OpenDialog(DialogType type, object param, Action<Hashtable> returnCallback)
        {
            DialogHandle handle = null;

            // Any stops at the first layer that contains the type and records it in handle; with
            // no layers (Initailize not yet run) or no match, the call only logs a warning.
            if (dialogLayers == null || !dialogLayers.Any(layer =>
            {
                DialogControllerBase d;
                if (layer.dialogDictionary.TryGetValue(type, out d))
                {
                    handle = new DialogHandle { layer = layer, dialog = d };
                    return true;
                }
                return false;
            }))
            {
                Debug.LogWarning("that type is not found");
                return;
            }

            // A dialog whose object is already active is not opened again, so one controller never
            // runs two sessions at once.
            if(handle == null || handle.dialog.gameObject.activeSelf)
            {
                Debug.LogWarning("that type is already open");
                return;
            }

            gameObject.SetActive(true);
            StartDialogAnimation(handle.dialog);
            handle.layer.blindScreenObj.SetActive(true);
            handle.dialog.gameObject.SetActive(true);
            // Example: opening TakeOver and then TakeOverInput raises the layer count to 2;
            // closing one drops it to 1 and the blind stays, closing the other drops it to 0 and
            // hides it.
            handle.layer.activeDialogNum++;
            handle.dialog.StartController(param, returnValue =>
            {
                EndDialogAnimation(handle.dialog, () =>
                {
                    handle.dialog.gameObject.SetActive(false);

                    // The count is clamped back to 0 so an extra close cannot leave it negative
                    // and keep the blind from hiding later.
                    if (--handle.layer.activeDialogNum <= 0)
                    {
                        handle.layer.activeDialogNum = 0;
                        handle.layer.blindScreenObj.SetActive(false);
                    }

                    // This root object is hidden only when no layer has an open dialog left.
                    if (dialogLayers.Sum(layer => layer.activeDialogNum) <= 0)
                    {
                        gameObject.SetActive(false);
                    }

                    // The caller hears the result only after the closing animation and cleanup, so
                    // a dialog opened from this callback finds the previous one already inactive.
                    if (returnCallback != null)
                    {
                        returnCallback(returnValue);
                    }
                });
            });
        }

        /// <summary>
        /// The animation runs only when a DialogManager instance exists; otherwise the dialog
        /// simply appears.
        /// </summary>
        private void StartDialogAnimation(DialogControllerBase dialog)
        {
            if (Dialog.DialogManager.Instance != null)
            {
                Dialog.DialogManager.Instance.StartDialogAnimation(dialog.gameObject, null);
            }
        }

        /// <summary>
        /// Without a DialogManager the callback runs at once, so closing never waits on an
        /// animation that cannot play.
        /// </summary>
        private void EndDialogAnimation(DialogControllerBase dialog, Action callback)
        {
            if (Dialog.DialogManager.Instance != null)
            {
                Dialog.DialogManager.Instance.EndDialogAnimation(dialog.gameObject, () =>
                {
                    if(callback != null)
                    {
                        callback();
                    }
                });
            }
            else if (callback != null)
            {
                callback();
            }
        }
    }
}
