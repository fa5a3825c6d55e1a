using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.UI;
using Dorvatro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// スキルアイコンノードコントローラー
	/// </summary>
	internal class SkillIconNodeController : ControllerBase
	{
		/// <summary>
		/// Each method switches one referenced part and checks no other, so callers choose the
		/// combination, such as gauge or gauge-max.
		/// </summary>
		[SerializeField]
		private GameObject	objectBase;

		[SerializeField]
		private GameObject	objectSkillExpBase;

		[SerializeField]
		private GameObject	objectSkillExpGauge;

		[SerializeField]
		private Image		imageSkillExpGauge;

		[SerializeField]
		private GameObject	objectSkillExpGaugeMax;

		[SerializeField]
		private GameObject objectSkillIcon;

		[SerializeField]
		private Image imageSkillIcon;


		/// <summary>
		/// コンポーネント 有効無効処理
		/// </summary>
		/// <param name="isEnable"></param>
		public void Enable( bool isEnable )
		{
			this.objectBase.SetActive( isEnable );
		}

		/// <summary>
		/// コンポーネント 有効無効処理
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableSkillExpBase( bool isEnable )
		{
			this.objectSkillExpBase.SetActive( isEnable );
		}

		/// <summary>
		/// コンポーネント 有効無効処理
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableSkillExpGauge( bool isEnable )
		{
			this.objectSkillExpGauge.SetActive( isEnable );
		}

		/// <summary>
		/// コンポーネント 有効無効処理
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableSkillExpGaugeMax( bool isEnable )
		{
			this.objectSkillExpGaugeMax.SetActive( isEnable );
		}

		/// <summary>
		/// ゲージ位置設定
		/// </summary>
		/// <param name="ratio"></param>
		public void SetGaugeRatio( float ratio)
		{
			// Unity UI keeps fillAmount within 0 to 1, and it affects drawing only when the Image
			// type is Filled.
			this.imageSkillExpGauge.fillAmount = ratio;
		}

		/// <summary>
		/// コンポーネント 有効無効処理
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableSkillIcon( bool isEnable )
		{
			this.objectSkillIcon.SetActive( isEnable );
		}

		/// <summary>
		/// イメージ有効無効
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableImageSkillIcon( bool isEnable )
		{
			// Only the Image component is switched, so objectSkillIcon and its other children stay
			// active, unlike EnableSkillIcon.
			this.imageSkillIcon.enabled = isEnable;
		}

		/// <summary>
		/// スキル画像設定
		/// </summary>
		/// <param name="sprite"></param>
		public void SetImageSkillIcon( Sprite sprite )
		{
			this.imageSkillIcon.sprite = sprite;
		}

		/// <summary>
		/// アイコンのTransfromを返却
		/// </summary>
		/// <returns></returns>
		public Transform GetTransformIcon()
		{
			// Gives callers the icon image's transform to position or attach things relative to
			// it.
			return this.imageSkillIcon.transform;
		}

	}
}
