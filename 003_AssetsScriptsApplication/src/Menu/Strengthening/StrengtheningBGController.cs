/*
 * Controls the background behind the strengthening material cards: separate strengthening and
 * limit-break backgrounds under one base object, plus an animator driven through
 * UnityAnimatorSupport. OnInitailize hides the base and creates the support, which Update then
 * advances each frame. Animation calls need that initialization to have happened first.
 */
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/// <summary>強化演出 強化素材カードの描画エリアの制御.</summary>
	internal class StrengtheningBGController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;

		[SerializeField]
		private GameObject objectStrengtheningBG;

		[SerializeField]
		private GameObject objectLimitbreakBG;

		[SerializeField]
		private Animator animatorBase;

		private UnityAnimatorSupport animationBaseSupport;

		protected override void OnInitailize()
		{
			this.Enable(false);
			this.animationBaseSupport = new UnityAnimatorSupport(this.animatorBase);
		}

		public void Update()
		{
			if (this.animationBaseSupport != null)
			{
				this.animationBaseSupport.Update();
			}
		}

		public void Enable(bool isEnable)
		{
			// Unlike the text controllers, hiding here does not stop the animation, and the two
			// background children keep their own active state.
			this.objectBase.SetActive(isEnable);
		}

		public void EnableStrengtheningBG(bool isEnable)
		{
			// Disabling either background also hides the base, and with it the other background;
			// enabling one leaves the other as it was.
			this.objectBase.SetActive(isEnable);
			this.objectStrengtheningBG.SetActive(isEnable);
		}

		public void EnableLimitbreakBG(bool isEnable)
		{
			this.objectBase.SetActive(isEnable);
			this.objectLimitbreakBG.SetActive(isEnable);
		}

		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			this.animationBaseSupport.Play(animationName, 0.0f, 0.0f);
		}

		public bool IsEnd()
		{
			return this.animationBaseSupport.IsPlayEnd();
		}

		public float GetPlayTime()
		{
			return this.animationBaseSupport.GetCurrentPlayTime();
		}

		public int GetPlayStep()
		{
			return this.animationBaseSupport.GetStep();
		}

		public string GetCurrrentAnimationName()
		{
			return this.animationBaseSupport.GetCurrentAnimationName();
		}
	}
}
