/*
 * Table row laid out horizontally. SetLayout hides the header so a pooled row never keeps it, and
 * only ContentTable.Render turns it on through ActiveHeader.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify.Html {
    public class ContentTr : MonoBehaviour, IElementContent {
        [SerializeField] private HorizontalLayoutGroup layout;
        [SerializeField] private GameObject header;

        public void SetLayout(Element element) {
            layout.padding = element.attr.RectOffset();
            layout.childAlignment = element.attr.align;
            header.SetActive(false);
        }

        public void Render() {
        }

        public void ActiveHeader() {
            header.SetActive(true);
        }
    }
}
