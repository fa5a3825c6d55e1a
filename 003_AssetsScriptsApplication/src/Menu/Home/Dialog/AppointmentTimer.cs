/*
 * Shows a remaining time as hours and minutes, using the localized LabelTimer format or a
 * two-digit fallback.
 */
using UnityEngine;
using I2.Loc;
using Assets.Scripts.Application.Util;

namespace Assets.Scripts.Application.Menu.Home.Dialog {
	public class AppointmentTimer : TimerBase {
		private string format;
		private void Awake() {
			if (!LocalizationManager.TryGetTermTranslation("LabelTimer", out format)) {
				format = "{0:D2}:{1:D2}";
			}
		}
		protected override void UpdateTimer(Timer timer) {
			int second = timer.remainTime;
			int hour = second / 3600;
			int minute = second % 3600 / 60;
			// Seconds are dropped, but 1 to 59 seconds show as one minute: 45 gives 00:01 and 3725
			// gives 01:02.
			if(second>0 && second < 60) {
				minute = 1;
			}
			label.text = string.Format(format, hour, minute);
		}
		protected override void FinishTimer() {
		}

	}
}
