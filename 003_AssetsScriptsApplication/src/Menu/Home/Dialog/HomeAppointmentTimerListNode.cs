/*
 * Shows an appointment timer's hour in text and hands out its minute on request; UpdateTimer must
 * run before GetMinute, which reads the stored timer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Home.Dialog {
    public class HomeAppointmentTimerListNode : MonoBehaviour {
        [SerializeField] private Text textHour;

        private HomeAppointmentSetTimer.AppointmentTimer timer;

        public void UpdateTimer(HomeAppointmentSetTimer.AppointmentTimer t) {
            this.timer = t;

            this.textHour.text = timer.Hour;
        }

        public string GetMinute() {
            return timer.Minute;
        }
    }
}
