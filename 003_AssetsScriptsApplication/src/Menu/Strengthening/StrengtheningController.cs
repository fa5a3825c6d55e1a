/*
 * Drives a card display panel: it shows or hides a root object, sets the card textures, and shows
 * up to five rarity star images. It wraps the panel's Animator in a UnityAnimatorSupport that
 * Update must tick every frame, and the play, step, name and end queries go straight to that
 * wrapper. The queries assume OnInitailize has already created the wrapper.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	internal class StrengtheningController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;
		[SerializeField]
		private Animator animatorBase;
		[SerializeField]
		private RawImage rawImageCardBase;
		[SerializeField]
		private RawImage rawImageCard;
		[SerializeField]
		private GameObject objectChangeCard;
		[SerializeField]
		private RawImage rawImageChangeCard;
		[SerializeField]
		private GameObject objectRarity0;
		[SerializeField]
		private Image imageRarity0;
		[SerializeField]
		private GameObject objectRarity1;
		[SerializeField]
		private Image imageRarity1;
		[SerializeField]
		private GameObject objectRarity2;
		[SerializeField]
		private Image imageRarity2;
		[SerializeField]
		private GameObject objectRarity3;
		[SerializeField]
		private Image imageRarity3;
		[SerializeField]
		private GameObject objectRarity4;
		[SerializeField]
		private Image imageRarity4;
		private UnityAnimatorSupport animationBaseSupport;

		protected override void OnInitailize()
		{
			// This runs before animationBaseSupport is assigned, so the null check in Enable skips
			// Stop here.
			Enable(false);
			animationBaseSupport = new UnityAnimatorSupport(animatorBase);
		}

		public void Update()
		{
			if (animationBaseSupport != null) {
				animationBaseSupport.Update();
			}
		}

		public void Enable(bool isEnable)
		{
			objectBase.SetActive(isEnable);
			if (!isEnable & (animationBaseSupport != null)) {
				animationBaseSupport.Stop();
			}
		}

		public void PlayAnimation(string animationName, float startTime, float transitionDuration = 0)
		{
			animationBaseSupport.Play(animationName, 0f, transitionDuration);
		}

		public float GetPlayTime()
		{
			return animationBaseSupport.GetCurrentPlayTime();
		}

		public int GetPlayStep()
		{
			return animationBaseSupport.GetStep();
		}

		public string GetCurrrentAnimationName()
		{
			return animationBaseSupport.GetCurrentAnimationName();
		}

		public string GetPlayAnimationName()
		{
			return animationBaseSupport.GetPlayAnimationName();
		}

		public bool IsEnd()
		{
			return animationBaseSupport.IsPlayEnd();
		}

		public void SetCardTexture(Texture2D texture)
		{
			// The same texture goes to both the base image and the card image.
			rawImageCardBase.texture = texture;
			rawImageCard.texture = texture;
		}

		public void SetChangeCardTexture(Texture2D texture)
		{
			rawImageChangeCard.texture = texture;
		}

		public void EnableChangeCard(bool isEnable)
		{
			objectChangeCard.SetActive(isEnable);
		}

		public void EnableRarity(bool isEnable, long rarity = 0, CardAwakening cardAwakening = CardAwakening.None)
		{
			if (isEnable) {
				Sprite spriteRarity = null;
				// Only the three listed awakening values pick a sprite. Any other value leaves
				// spriteRarity null, which clears all five star images.
				switch (cardAwakening) {
					case CardAwakening.None : {
							spriteRarity = SingletonBehaviour<MenuResourceManager>.Instance.GetSpriteFromCommonTexture("Star01");
							break;
						}
					case CardAwakening.Kirameki: {
							spriteRarity = SingletonBehaviour<MenuResourceManager>.Instance.GetSpriteFromCommonTexture("Star03");
							break;
						}
					case CardAwakening.Tokimeki: {
							spriteRarity = SingletonBehaviour<MenuResourceManager>.Instance.GetSpriteFromCommonTexture("Star02");
							break;
						}
				}
				// All five stars share one sprite. When isEnable is false the sprites are left as
				// they were and only the objects below are hidden.
				imageRarity0.sprite = spriteRarity;
				imageRarity1.sprite = spriteRarity;
				imageRarity2.sprite = spriteRarity;
				imageRarity3.sprite = spriteRarity;
				imageRarity4.sprite = spriteRarity;
			}
			// The rarity value decides how many stars are lit. For example, rarity 3 activates
			// stars 0 to 2. A rarity of 0 or less shows none, and anything above 5 still shows
			// five.
			objectRarity0.SetActive(isEnable && (rarity >= 1));
			objectRarity1.SetActive(isEnable && (rarity >= 2));
			objectRarity2.SetActive(isEnable && (rarity >= 3));
			objectRarity3.SetActive(isEnable && (rarity >= 4));
			objectRarity4.SetActive(isEnable && (rarity >= 5));
		}
	}
}
