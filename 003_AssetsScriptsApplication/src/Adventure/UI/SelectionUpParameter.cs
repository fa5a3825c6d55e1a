/*
 * Shows a choice's parameter increase by formatting a number into a label with a format string set
 * in the Inspector.
 */
namespace Assets.Scripts.Application.Adventure.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class SelectionUpParameter : MonoBehaviour
    {
        [SerializeField]
        private Text labelText;

        [SerializeField]
        private string labelFormat;

        public Text LabelText
        {
            get { return this.labelText; }
        }

        public string LabelFormat
        {
            get { return this.labelFormat; }
        }

        public void SetParameter(long v)
        {
            // The value fills placeholder {0}. For example, a format of "+{0}" with v = 5 displays
            // "+5". A format that references {1} or higher throws FormatException.
            this.LabelText.text = string.Format(this.LabelFormat, v);
        }
    }
}
