/*
 * Runs the start step of the home appointment dialog. UpdateDialog fills the message with the
 * start-type appointment text and shows the cancel button. UpdateTutorial hides that button again,
 * and the tutorial confirm button moves on to the "checkApponintment" dialog.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    public class HomeAppointmentStart : HomeAppointmentBase
    {
		 [SerializeField] private UnityEngine.UI.Text Message;

        
        #region Unity callback

        private void Awake()
        {
            tutorialConfirmButton.AddOnClick(onClickTutorialNext);
            // The cancel button is also stored as backKeyButton, so both fields name the same
            // button.
            backKeyButton = cancelButton;
        }

        #endregion
        
        #region public method

        /// <summary>
        /// ダイアログ更新
        /// </summary>
        public override void UpdateDialog()
        {
					
            // The text is picked by the Start message type and the tutorial appointment that the
            // parent homeAppointmentDialog holds.
            Message.text = AppointmentService.GetAppointmentMessage(MasterUtil.AppointmentMessageType.Start,homeAppointmentDialog.tutorialAppointment);

            // This is set before the base update runs, so the base call sees the button as active.
            cancelButton.gameObject.SetActive(true);
            base.UpdateDialog();
        }

        public override void UpdateTutorial()
        {
            base.UpdateTutorial();
			// This runs after the base update, so the cancel button is always hidden in tutorial
			// mode, whatever the base call set.
			cancelButton.gameObject.SetActive(false);
        }

        public override void ReqEndDialog()
        {
                        base.ReqEndDialog();
        }

        #endregion
        
        #region private method

        private void onClickTutorialNext()
        {
            onNextDialog("checkApponintment");
        }
        #endregion
    }
}
