using UnityEngine;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/// <summary>
	/// The icons beside the experience bar telling which bonuses raised the experience gained: the
	/// paid (gold) bonus and a campaign's.
	/// </summary>
	public class BonusIconGroupController : MonoBehaviour
	{
		[SerializeField]
		private GameObject iconGold;

		[SerializeField]
		private GameObject iconCampaign;

		public void EnableIconGold(bool isEnable)
		{
			iconGold.SetActive(isEnable);
		}

		public void EnableIconCampaign(bool isEnable)
		{
			iconCampaign.SetActive(isEnable);
		}
	}
}
