using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon.Contents;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Icon
{
	/// <summary>
	/// The icon of a reward of the master data: an item, card, promotion, background or picture
	/// and, unless hidden, how many. Icons come from a pool of the common reward icon prefab, which
	/// InitializeOnAwake opens for as long as its owner lives.
	/// </summary>
	public class RewardIconController : IconControllerBase<RewardIconController>
	{
		[SerializeField]
		private Image image;

		[SerializeField]
		private RawImage rawImage;

		[SerializeField]
		private RectTransform container;

		[SerializeField]
		private GameObject quantityRoot;

		[SerializeField]
		private Text quantity;

		private static TextureMakerController textureMaker;

		private GameObject shownObject;

		/// <summary>
		/// Card rewards are drawn by a texture maker shooting the common thumbnail icon, made on
		/// first need, and made again once a scene change has destroyed it.
		/// </summary>
		private static TextureMakerController TextureMaker
		{
			get
			{
				if (textureMaker == null)
				{
					MenuResourceManager.InitializeThumbnail();
					textureMaker = MenuResourceManager.Instance.CreateTextureMakerController(MenuResourceManager.ThumbnailIconName, 20);
					textureMaker.Initialize();
				}
				return textureMaker;
			}
		}

		public static void InitializeOnAwake(Component owner)
		{
			InitializeOnAwake(owner, MenuResourceManager.Instance.rewardIconOrg);
		}

		public static RewardIconController Create(Quanonia.Reward reward, bool isHideQuantity = false)
		{
			return Create(new object[] { reward, isHideQuantity, TextureMaker });
		}

		public static RewardIconController Create(Quanonia.Reward reward, Transform parent, bool isHideQuantity = false)
		{
			return Create(parent, reward, isHideQuantity, TextureMaker);
		}

		public static RewardIconController Create(Quanonia.Reward reward, Transform parent, TextureMakerController maker)
		{
			return Create(parent, reward, false, maker);
		}

		/// <summary>
		/// The contents of the reward's type; null for a type with no picture.
		/// </summary>
		public static IContents CreateContents(Quanonia.Reward reward, bool isHideQuantity = false, TextureMakerController maker = null)
		{
			if (reward == null)
			{
				return null;
			}
			switch ((MasterUtil.RewardType)reward.type)
			{
				case MasterUtil.RewardType.Item: return new MasterItemContents(reward.reward_id);
				case MasterUtil.RewardType.Card: return new RewardCardThumbnailContents(maker ?? TextureMaker, reward);
				case MasterUtil.RewardType.Promotion: return new PromotionContents(reward.reward_id);
				case MasterUtil.RewardType.HomeBackground: return new HomeBackgroundContents(reward.reward_id);
				case MasterUtil.RewardType.HomeMemberPicture: return new HomeMemberPictureContents(reward.reward_id);
				default: return null;
			}
		}

		public void UpdateReward(Quanonia.Reward reward, bool isHideQuantity = false)
		{
			if (Contents is System.IDisposable)
			{
				((System.IDisposable)Contents).Dispose();
			}
			SetContents(CreateContents(new object[] { reward, isHideQuantity, TextureMaker }));
		}

		protected override IContents CreateContents(params object[] args)
		{
			var reward = (Quanonia.Reward)args[0];
			var isHideQuantity = (bool)args[1];
			if (quantityRoot != null)
			{
				quantityRoot.SetActive(!isHideQuantity && reward != null && reward.quantity > 1);
			}
			if (quantity != null && reward != null)
			{
				quantity.text = "×" + StringUtil.NumToCommaStr(reward.quantity);
			}
			return CreateContents(reward, isHideQuantity, (TextureMakerController)args[2]);
		}

		/// <summary>
		/// A sprite goes on the image, a texture on the raw image, and a card thumbnail or other
		/// object under the container.
		/// </summary>
		protected override void UpdateContents(Object contents)
		{
			if (image != null) { image.enabled = contents is Sprite; image.sprite = contents as Sprite; }
			if (rawImage != null) { rawImage.enabled = contents is Texture; rawImage.texture = contents as Texture; }
			if (shownObject != null && shownObject != (contents is Component ? ((Component)contents).gameObject : contents as GameObject))
			{
				shownObject.SetActive(false);
				shownObject = null;
			}
			var go = contents is Component ? ((Component)contents).gameObject : contents as GameObject;
			if (go != null)
			{
				go.transform.SetParent(container != null ? container : transform, false);
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				go.SetActive(true);
				shownObject = go;
			}
		}

		protected override void SetLoadingIcon(GameObject loadingIcon)
		{
			SetLoadingIcon(loadingIcon, container != null ? container : transform);
		}
	}
}
