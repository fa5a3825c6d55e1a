/*
 * Table cell: SetLayout sets the text and uses positive style sizes as the preferred width and
 * height, otherwise -1 (unset). The text stays hidden until Render.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Assets.Scripts.Application.Menu.Notify.Html {
    public class ContentTd : MonoBehaviour, IElementContent {
        [SerializeField] private LayoutElement layout;
        [SerializeField] private Text text;

        public void SetLayout(Element element) {
            text.text = element.text;
            layout.preferredWidth = element.attr.size.x > 0f ? element.attr.size.x : -1f;
            layout.preferredHeight = element.attr.size.y > 0f ? element.attr.size.y : -1f;
            text.enabled = false;
        }

        public void Render() {
            text.enabled = true;
        }
    }
}
