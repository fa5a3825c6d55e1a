/*
 * Shows a terms-of-service dialog. The dialog is initialised, activated and moved to the default
 * dialog layer, and then its title and body are filled in one of two ways. If an agreement is
 * passed in, its text is used directly. Otherwise a coroutine asks the agreement service for the
 * use policy. While that request is pending, the coroutine keeps a loading mask and an
 * interactable mask on screen.
 */
using System.Collections;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Sollevik;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Dialog
{
    public class TermOfServiceDialog : DialogBase
    {
        [SerializeField] private Text titleText;
        [SerializeField] private Text bodyText;

        public void InitializeTermOfServiceDialog(Agreement agreement)
        {
            Initialize();
            gameObject.SetActive(true);
            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);

            if (agreement != null)
            {
                titleText.text = agreement.Title;
                bodyText.text = agreement.Body;
            }
            else
            {
                // The coroutine can start only because the GameObject was activated above.
                StartCoroutine(getTermofServiceFromSdk());
            }
        }

        private IEnumerator getTermofServiceFromSdk()
        {
            // Both callbacks set this flag. WaitUntil polls it every frame, so the masks stay up
            // until a response or an error arrives. If neither callback ever runs, the masks are
            // never removed.
            var wait = false;
            var agreement = Sollevik.Service.GetService<IAgreementService>();
            ObjectScreenMask.LoadingObjectOn(ScreenMask.Connecting);
            SharedInteractableMask.MaskOn(InteractableMask.ErrorResponse);

            agreement.GetUsePolicy((Agreement respons) =>
                {
                    titleText.text = respons.Title;
                    bodyText.text = respons.Body;
                    wait = true;
                },
                (Error error) =>
                {
                    // On error the text fields keep whatever they held before, but the flag is
                    // still set so the masks come off.
                    Debug.LogErrorFormat("code: {0}, Message: {1}, Payload : {2}", error.Code, error.Message,
                        error.Payload);
                    wait = true;
                });

            yield return new WaitUntil(() => wait);

            ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
            SharedInteractableMask.MaskOff(InteractableMask.ErrorResponse);
        }
    }
}
