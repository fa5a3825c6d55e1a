/*
 * Keeps one mini event banner under Place while this object is enabled. Enabling creates the
 * banner from the assigned container and pushes the current campaign and arrow direction to it,
 * and disabling hands it back. Swapping the container returns the old banner to the old container
 * before creating one from the new container. A changed campaign is only pushed to a banner that
 * already exists.
 */
using Assets.Scripts.Application.Menu.Common;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson
{
	public class CampaignBannerController : MonoBehaviour
	{
		[SerializeField]
		private MiniEventBannerContainer miniEventBannerContainer = null;
		[SerializeField]
		private Transform place = null;
		[SerializeField]
		private bool isArrowUp = false;

		private MasterUtil.CampaignType _campaign;



		public MiniEventBannerContainer MiniEventBannerContainer
		{
			get
			{
				return miniEventBannerContainer;
			}
			set
			{
				if (miniEventBannerContainer == value)
					return;

				// The old banner must be destroyed while the field still points at the container
				// that made it.
				DestroyController();
				miniEventBannerContainer = value;
				CreateController();
				UpdateUI();
			}
		}

		public Transform Place
		{
			get
			{
				return place;
			}
		}

		public bool IsArrowUp
		{
			get
			{
				return isArrowUp;
			}
		}



		public MiniEventBannerController MiniEventBannerController
		{
			get;
			private set;
		}

		public MasterUtil.CampaignType Campaign
		{
			get
			{
				return _campaign;
			}
			set
			{
				if (_campaign == value)
					return;

				_campaign = value;
				UpdateUI();
			}
		}



		private void OnEnable()
		{
			CreateController();
			UpdateUI();
		}

		private void OnDisable()
		{
			DestroyController();
		}

		private void CreateController()
		{
			// Creation is skipped while the object is inactive, so a container set on a disabled
			// object waits for OnEnable.
			if (!gameObject.activeSelf)
				return;

			if (!MiniEventBannerController && MiniEventBannerContainer)
				MiniEventBannerController = MiniEventBannerContainer.CreateInstance(Campaign, Place);
		}

		private void DestroyController()
		{
			if (MiniEventBannerController)
			{
				if (MiniEventBannerContainer)
					MiniEventBannerContainer.DestroyInstance(MiniEventBannerController);

				MiniEventBannerController = null;
			}
		}

		private void UpdateUI()
		{
			if (!MiniEventBannerController)
				return;

			MiniEventBannerController.CampaignType = Campaign;
			MiniEventBannerController.IsArrowUp = IsArrowUp;
		}
	}
}
