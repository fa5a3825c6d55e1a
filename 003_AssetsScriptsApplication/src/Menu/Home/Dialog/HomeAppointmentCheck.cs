/*
 * Shows the appointment check message and lets the user cancel or shorten the appointment, each by
 * asking the owner to switch to the dialog with that key.
 */
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Home.Dialog {
	public class HomeAppointmentCheck : HomeAppointmentBase {
		[SerializeField] Text Message;

		[SerializeField] UIButton cancelAppointmentButton;

		[SerializeField] UIButton shortenAppointmentButton;

		private void Awake() {
			cancelAppointmentButton.onClick.AddListener(OnCancelAppointment);
			shortenAppointmentButton.onClick.AddListener(OnShortenAppointment);

			backKeyButton = cancelButton;
		}

		public override void UpdateDialog() {
			base.UpdateDialog();
			// homeAppointmentDialog must be set before this runs, because it is dereferenced here
			// for tutorialAppointment.
			Message.text = AppointmentService.GetAppointmentMessage(MasterUtil.AppointmentMessageType.Check, homeAppointmentDialog.tutorialAppointment);
		}

		private void OnCancelAppointment() {
			onNextDialog.Invoke("cancelApponintment");
		}

		private void OnShortenAppointment() {
			onNextDialog.Invoke("shortenAppointment");
		}
	}
}
