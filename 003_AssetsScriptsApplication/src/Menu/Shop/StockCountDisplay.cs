/*
 * Shows a stock count using localized text. An unlimited stock uses the infinite label. Any other
 * value fills the count format with its number.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class StockCountDisplay : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private Text textOfCount;

		public void Show()
		{
			if (root != null)
			{
				root.SetActive(true);
			}
		}

		public void Hide()
		{
			if (root != null)
			{
				root.SetActive(false);
			}
		}

		public void SetCount(StockCount value)
		{
			if (textOfCount != null)
			{
				textOfCount.text = MakeText(value);
			}
		}

		private static string MakeText(StockCount source)
		{
			if (source.IsUnlimited)
			{
				return GetTextByLabel("Shop/LabelCountInfinite");
			}

			// If the format term is missing, GetTextByLabel returns an empty string, and the text
			// becomes empty.
			return string.Format(GetTextByLabel("Shop/LabelItemCountFormat"), source.Value);
		}

		private static string GetTextByLabel(string label)
		{
			string result;
			if (LocalizationManager.TryGetTermTranslation(label, out result))
			{
				// A missing term or a null translation becomes an empty string, never null.
				return result ?? string.Empty;
			}

			return string.Empty;
		}
	}
}
