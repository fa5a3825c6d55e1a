/*
 * Asks whether to cancel the current appointment. Confirming sends a cancel request and closes the
 * dialog; going back asks the owner to switch to the check dialog.
 */
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Home.Dialog {
	public class HomeAppointmentCancel : HomeAppointmentBase {

		[SerializeField] UIButton cancelAppointmentButton;

		[SerializeField] UIButton returnAppointmentButton;

		private void Awake() {
			cancelAppointmentButton.onClick.AddListener(OnCancelAppointment);
			returnAppointmentButton.onClick.AddListener(OnReturnAppointment);

			backKeyButton = returnAppointmentButton;
		}

		private void OnCancelAppointment() {
			//api通信を行ってみる
			AppointmentService.RequestCancel().ToObservable().Subscribe(_ => { }, () =>
			{
				if (AppointmentService.ResponseResult == null) {
					Debug.LogError("api response error.");
					return;
				}
					ReqEndDialog();
			}).AddTo(this);
		}
		private void OnReturnAppointment() {
			onNextDialog.Invoke("checkApponintment");
		}
	}
}
