using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// The card before awakening and its kirameki and tokimeki forms: where their pictures, the
	/// meter and the branches go, and the spinners while the pictures load.
	/// </summary>
	public class AwakeningCardGroupController : ControllerBase
	{
		[SerializeField]
		private Text cardName;

		[SerializeField]
		private RectTransform loadingBase;

		[SerializeField]
		private RectTransform loadingKirameki;

		[SerializeField]
		private RectTransform loadingTokimeki;

		[SerializeField]
		private Transform awakeningMeterBase;

		[SerializeField]
		private Transform kiramekiBranchBase;

		[SerializeField]
		private Transform tokimekiBranchBase;

		public void SetCardName(string value)
		{
			if (cardName != null) { cardName.text = value ?? string.Empty; }
		}

		/// <summary>
		/// A missing term shows the term itself.
		/// </summary>
		public void SetCardNameTerm(string term)
		{
			string text;
			SetCardName(LocalizationManager.TryGetTermTranslation(term, out text) && text != null ? text : term);
		}

		public void EnableLoadingBase(bool isEnable) { Enable(loadingBase, isEnable); }

		public void EnableLoadingKirameki(bool isEnable) { Enable(loadingKirameki, isEnable); }

		public void EnableLoadingTokimeki(bool isEnable) { Enable(loadingTokimeki, isEnable); }

		public RectTransform GetRectTransformLoadingBase() { return loadingBase; }

		public RectTransform GetRectTransformLoadingKirameki() { return loadingKirameki; }

		public RectTransform GetRectTransformLoadingTokimeki() { return loadingTokimeki; }

		public Transform GetTransformAwakeningMeterBase() { return awakeningMeterBase; }

		public Transform GetTransformKiramekiBranchBase() { return kiramekiBranchBase; }

		public Transform GetTransformTokimekiBranchBase() { return tokimekiBranchBase; }

		private static void Enable(Component target, bool isEnable)
		{
			if (target != null) { target.gameObject.SetActive(isEnable); }
		}
	}
}
