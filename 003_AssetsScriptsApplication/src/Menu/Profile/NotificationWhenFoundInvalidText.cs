/*
 * Shows a localised OK dialog about NG words and completes once it is dismissed. StartAsync runs
 * the coroutine as an observable on the main thread. The coroutine creates the DialogManager if
 * none exists, opens the dialog, routes the back key to it, and waits frame by frame until the OK
 * button sets completed.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;
using System;
using System.Collections;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
    public static class NotificationWhenFoundInvalidText
    {
        public static IObservable<Unit> StartAsync()
        {
            // Passing false publishes nothing per yield, so the stream emits once the coroutine
            // ends.
            return Observable.FromCoroutine(Coroutine, false)
                .ObserveOnMainThread();
        }

        private static IEnumerator Coroutine()
        {
            // Load resources
            if (DialogManager.Instance == null)
            {
                yield return DialogManager.CreateDialogManagerAsync();
            }

            var completed = false;
            UnityEngine.Events.UnityAction onOkButtonClicked = () => completed = true;

            var dialog = DialogManager.CreateOkDialog(
                titleTerm: "Dialog/LabelNgWordNotificationTitle",
                textAreaTerm: "Dialog/LabelNgWordNotificationBody",
                OkTerm: "Dialog/LabelOkButton",
                OkAction: onOkButtonClicked,
                isEnableLocalize: true,
                interactableMask: InteractableMask.Default
                );
            if (dialog == null)
            {
                Debug.LogError("Failed to create dialog.");
                // If the dialog can't be created, the observable completes without waiting.
                yield break;
            }

            // The back key is sent to the dialog while the loop below polls once per frame for the
            // OK click.
            BackKeyEvent.AsInterface().RedirectTo(dialog);
            while (!completed)
            {
                yield return null;
            }
        }
    }
}
