/*
 * Shows a string in a UI Text. Subclasses push values through SetText into a reactive property,
 * the Start subscription copies each value into the Text, and Show and Hide toggle whether it is
 * visible.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    public abstract class TextDisplayBase : MonoBehaviour
    {
        private readonly StringReactiveProperty
            reactiveProperty = new StringReactiveProperty(string.Empty);
        [SerializeField] private Text text;

        protected virtual void Start()
        {
            // The reactive property replays its current value on subscribe, so text set before
            // Start still reaches the label. AddTo ends the subscription with this component.
            this.reactiveProperty.SubscribeWithState(this.text, (x, ui) =>
            {
                if (ui != null)
                {
                    ui.text = x ?? string.Empty;
                }
            }).AddTo(this);
        }

        public void Show()
        {
            if (this.text != null)
            {
                this.text.enabled = true;
            }
        }

        public void Hide()
        {
            if (this.text != null)
            {
                this.text.enabled = false;
            }
        }

        protected void SetText(string value)
        {
            this.reactiveProperty.Value = value ?? string.Empty;
        }
    }
}
