/*
 * Scene component for the home settings edit screen. In Awake, the back button and the device back
 * key both lead to sceneTransition.BackScene. In Start, HomeSettings is built from
 * UserService.StoredData with new repositories and services and bound to the UI through a
 * presenter, which is disposed together with this component.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Service;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class HomeSettingsEdit : MonoBehaviour
    {
        [SerializeField]
        SceneTransition sceneTransition;

        [SerializeField]
        Button buttonToBack;

        [SerializeField]
        HomeSettingsEditUi ui;

        void Awake()
        {
            if (buttonToBack != null)
            {
                buttonToBack.OnClickAsObservable().Subscribe(_ =>
                {
                    if (sceneTransition != null)
                    {
                        sceneTransition.BackScene();
                    }
                }).AddTo(this);
                // Sends the back key to the same button, so both go through the single
                // subscription above.
                BackKeyEvent.AsInterface().RedirectTo(buttonToBack);
            }
        }
        void Start()
        {
            // Runs after Awake; the HomeSettings constructor throws if the stored data has no user
            // record.
            var settings = new HomeSettings(
                storedData: UserService.StoredData,
                masterPhotoRepository: new MasterPhotoRepository(),
                masterBackgroundRepository: new MasterBackgroundRepository(),
                selectPhotoService: new SelectPhotoService(),
                selectBackgroundService: new SelectBackgroundService());

            if (ui != null)
            {
                new HomeSettingsEditUiPresenter(ui, settings).AddTo(this);
            }
        }
    }
}
