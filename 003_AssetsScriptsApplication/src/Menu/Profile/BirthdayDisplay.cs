/*
 * Shows a birthday in a UI Text. SetValue stores it in a reactive property, and the Awake
 * subscription formats it with the localised "Profile/LabelMD" template, which receives the month
 * as {0} and the day as {1}.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Profile
{
    public class BirthdayDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text label;
        private readonly ReactiveProperty<Birthday> current = new ReactiveProperty<Birthday>();

        private void Awake()
        {
            // The property is disposed together with the component, as is the subscription that
            // writes each value into the label.
            this.current
                .AddTo(this)
                .Subscribe(x => SetText(MakeText(x)))
                .AddTo(this);
        }

        private void SetText(string value)
        {
            if (this.label != null)
            {
                this.label.text = value;
            }
        }

        private static string MakeText(Birthday birthday)
        {
            string template;
            if (I2.Loc.LocalizationManager.TryGetTermTranslation("Profile/LabelMD", out template))
            {
                return string.Format(template, birthday.Month, birthday.Day);
            }
            // When the term has no translation, the label is cleared instead of showing raw
            // numbers.
            return string.Empty;
        }

        public void SetValue(Birthday value)
        {
            this.current.Value = value;
        }
    }
}
