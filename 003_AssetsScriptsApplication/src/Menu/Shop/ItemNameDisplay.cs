/*
 * Shows an item name in a UI Text, routing SetText calls through a reactive string that Start
 * binds to the text field.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
    public class ItemNameDisplay : MonoBehaviour
    {
        [SerializeField] private Text text;
        
        private readonly StringReactiveProperty reactiveValue =
            new StringReactiveProperty(string.Empty);
        
        private void Awake()
        {
            if (text != null)
            {
                text.text = string.Empty;
            }
        }

        private void Start()
        {
            // The reactive property pushes its current value on subscription, so a name set before
            // Start appears once Start runs; null becomes an empty string.
            reactiveValue.SubscribeWithState(text, (x, ui) =>
            {
                if (ui != null)
                {
                    ui.text = x ?? string.Empty;
                }
            }).AddTo(this);
        }

        public void SetText(string value)
        {
            reactiveValue.Value = value ?? string.Empty;
        }
    }
}
