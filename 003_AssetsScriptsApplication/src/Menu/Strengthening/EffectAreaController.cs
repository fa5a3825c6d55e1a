/*
 * Shows or hides the effect material area as one unit, toggling the base and both particle objects
 * together, and starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/// <summary>
	/// 演出 強化素材描画エリア制御.
	/// </summary>
	internal class EffectAreaController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;

		[SerializeField]
		private GameObject objectBgParticle;

		[SerializeField]
		private GameObject objectCardBackParticle;

		protected override void OnInitailize()
		{
			Enable(false);
		}

		public void Enable(bool isEnable)
		{
			this.objectBase.SetActive(isEnable);
			this.objectBgParticle.SetActive(isEnable);
			this.objectCardBackParticle.SetActive(isEnable);
		}

		public bool IsEnable()
		{
			// Only the base object is read, since Enable switches all three together.
			return this.objectBase.activeSelf;
		}
	}
}
