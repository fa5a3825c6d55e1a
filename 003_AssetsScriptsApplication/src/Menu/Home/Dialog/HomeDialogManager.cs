/*
 * Scene-level singleton for the home screen's dialogs. In Awake it sets up thumbnail resources and
 * a shared static texture maker, which reward icons in dialog nodes are built with, and then
 * initializes the present, appointment and challenge dialogs. Show and Hide switch a blind screen
 * along with the dialog, and Hide frees all thumbnail textures.
 */
using UnityEngine;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    public class HomeDialogManager : MonoBehaviour
    {
        #region SerializedField

        [SerializeField] private GameObject blindScreen;
        [SerializeField] private HomePresentDialog presentDialog;
        [SerializeField] private HomeAppointmentDialog appointmentDialog;
        [SerializeField] private HomeChallengeDialog challengeDialog;
        #endregion

        #region Variable

        private static HomeDialogManager instance;
        /// <summary>
        /// Static, so list nodes can reach it without a manager reference. It is assigned in Awake
        /// before the dialogs are initialized.
        /// </summary>
        public static TextureMakerController TextureMakerController;
        #endregion

        #region Prop

        public static HomeDialogManager Instance { get { return instance; } }
        public HomePresentDialog PresentDialog { get { return presentDialog; } }
        public HomeAppointmentDialog AppointmentDialog { get { return appointmentDialog; } }
        public HomeChallengeDialog ChallengeDialog { get { return challengeDialog; } }
        #endregion

        #region Unity Event

        private void Awake()
        {
            MenuResourceManager.InitializeThumbnail();
            TextureMakerController = SingletonBehaviour<MenuResourceManager>.Instance.CreateTextureMakerController("thumbnailicon", 20);
            TextureMakerController.Initialize();
            // Instance stays null until this Awake has run.
            instance = this;

            presentDialog.Initialize();
            AppointmentDialog.Initialize();
            ChallengeDialog.Initialize();
        }
        #endregion

        #region public method

        public void Show(HomeDialogBase dialog)
        {
            ShowBlindScreen(true);
            dialog.gameObject.SetActive(true);

            // オープンアニメーションを開始させる
            DialogManager.Instance.StartDialogAnimation(dialog);
        }

        public void ShowBlindScreen(bool isShow)
        {
            blindScreen.SetActive(isShow);
        }

        public void Hide(HomeDialogBase dialog)
        {
            dialog.gameObject.SetActive(false);
            ShowBlindScreen(false);
            // Closing any home dialog releases every thumbnail texture resource.
            SingletonBehaviour<MenuResourceManager>.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResourceAll();
        }

        public bool IsDialogOpen()
        {
            // Returns true when any one of the three dialogs is active and enabled.
            return  presentDialog.isActiveAndEnabled ||
                    challengeDialog.isActiveAndEnabled ||
                    appointmentDialog.isActiveAndEnabled;
        }
        #endregion
    }
}
