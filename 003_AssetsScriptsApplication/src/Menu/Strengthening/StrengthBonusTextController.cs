/*
 * Drives the strengthening bonus comment through a base object that is shown or hidden and an
 * animator wrapped in UnityAnimatorSupport, which Update advances each frame. OnInitailize must
 * run before PlayAnimation or any query, since those methods use the support without a null check.
 */
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/// <summary>強化演出 強化ボーナスコメント制御.</summary>
	internal class StrengthBonusTextController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;

		[SerializeField]
		private Animator animatorBase;

		private UnityAnimatorSupport animationBaseSupport;

		protected override void OnInitailize()
		{
			// Hiding comes before the support exists, so this call skips Stop; later Enable(false)
			// calls also stop the animation.
			this.Enable(false);
			this.animationBaseSupport = new UnityAnimatorSupport(this.animatorBase);
		}

		public void Update()
		{
			// Frames that arrive before initialization are skipped.
			if (this.animationBaseSupport != null)
			{
				this.animationBaseSupport.Update();
			}
		}

		public void Enable(bool isEnable)
		{
			this.objectBase.SetActive(isEnable);
			if (isEnable == false && this.animationBaseSupport != null)
			{
				this.animationBaseSupport.Stop();
			}
		}

		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			this.animationBaseSupport.Play(animationName, 0.0f, 0.0f);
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

		public bool IsEnd()
		{
			return this.animationBaseSupport.IsPlayEnd();
		}
	}
}
