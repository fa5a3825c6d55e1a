/*
 * A vertical table container. Its Render turns on the header of the first ContentTr found under
 * it, but only when there are at least two rows; a single row gets no header.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify.Html {
    public class ContentTable : MonoBehaviour, IElementContent {
        [SerializeField] private VerticalLayoutGroup layout;

        public void SetLayout(Element element) {
            layout.padding = element.attr.RectOffset();
            layout.childAlignment = element.attr.align;
        }

        public void Render() {
            var trs = gameObject.GetComponentsInChildren<ContentTr>();
            if (trs.Length >= 2) {
                trs[0].ActiveHeader();
            }
        }
    }
}
