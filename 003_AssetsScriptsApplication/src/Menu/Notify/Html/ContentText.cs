/*
 * Shows a text element: SetLayout applies the element's padding, alignment and text but keeps the
 * text hidden, and Render then makes it visible.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify.Html {
	/** テキストコンテンツ */
	public class ContentText : MonoBehaviour, IElementContent {
		/** レイアウト */
		[SerializeField]
		private HorizontalLayoutGroup layout;
		/** テキスト */
		[SerializeField]
		private Text text;

		/** レイアウトを反映 */
		public void SetLayout(Element element) {
			layout.padding = element.attr.RectOffset();
			text.alignment = element.attr.align;
			text.text = element.text;
			// The text stays hidden until Render is called.
			text.enabled = false;
		}

		/** 描画する */
		public void Render() {
			text.enabled = true;
		}
	}
}
