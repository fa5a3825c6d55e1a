/*
 * Link content: each SetLayout clears the reused button's old listeners and, when the element has
 * a non-empty href, routes clicks to Element.Click.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify.Html {
    public class ContentA : MonoBehaviour, IElementContent {
        [SerializeField] private Button button;

        public void SetLayout(Element element) {
            button.onClick.RemoveAllListeners();
            if (!string.IsNullOrEmpty(element.text)) {
                button.onClick.AddListener(() => { element.Click(); });
            }
        }

        public void Render() {
        }
    }
}
