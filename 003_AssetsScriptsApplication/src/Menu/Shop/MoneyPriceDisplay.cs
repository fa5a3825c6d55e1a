using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// A price in real money, in the price format term.
	/// </summary>
	public class MoneyPriceDisplay : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private Text text;

		public void Show() { (root != null ? root : gameObject).SetActive(true); }

		public void Hide() { (root != null ? root : gameObject).SetActive(false); }

		/// <summary>
		/// A missing term shows the bare amount.
		/// </summary>
		public void SetValue(Money value)
		{
			if (text == null)
			{
				return;
			}
			string format;
			text.text = I2.Loc.LocalizationManager.TryGetTermTranslation("Shop/LabelPriceFormat", out format) && format != null
				? string.Format(format, value.Value)
				: value.Value.ToString();
		}
	}
}
