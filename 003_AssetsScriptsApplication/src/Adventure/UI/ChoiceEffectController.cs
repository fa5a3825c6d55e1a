/*
 * Shows a choice's point gain in a label, formatted with a localized template.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Adventure.UI
{
    using I2.Loc;

    public class ChoiceEffectController : MonoBehaviour
    {
        [SerializeField]
        private Text labelText;

        private const string LabelChoiceEffectUpPointFormatTerm = "Adventure/LabelChoiceEffectUpPointFormat";

        public Text LabelText
        {
            get { return this.labelText; }
        }

        public void SetUpPoint(long point)
        {
            if(this.LabelText == null)
            {
                return;
            }

            // If the term is missing or empty, the plain number is shown, so 30 gives "30".
            // Otherwise the point fills the template's {0}.
            var formatString = ScriptLocalization.Get(LabelChoiceEffectUpPointFormatTerm);

            var pointString = string.IsNullOrEmpty(formatString) ?
                point.ToString() : string.Format(formatString, point);

            this.LabelText.text = pointString;
        }
    }
}
