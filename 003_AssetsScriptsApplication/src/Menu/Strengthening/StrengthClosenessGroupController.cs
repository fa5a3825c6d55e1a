/*
 * Drives the closeness-up group display. It toggles its base object, advances a
 * UnityAnimatorSupport-wrapped animator from Update, and fills two text fields with a dear-point
 * total and its increase. OnInitailize must have run before the animation is played or queried,
 * because those methods use the support without a null check.
 */
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/// <summary>強化演出 絆アップグループ制御.</summary>
	internal class StrengthClosenessGroupController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;

		[SerializeField]
		private Animator animatorBase;

		[SerializeField]
		private Text textDearpoint;

		[SerializeField]
		private Text textDearpointDelta;

		private UnityAnimatorSupport animationBaseSupport;

		protected override void OnInitailize()
		{
			// Runs before the support is created, so this first hide skips Stop; later
			// Enable(false) calls stop the animation.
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

		public void SetDearpoint(long dearpoint, long dearpoointDelta)
		{
			// Both texts are formatted by ParameterTextUtil and can be set whether or not the
			// group is shown.
			this.textDearpoint.text = ParameterTextUtil.Dearpoint(dearpoint);
			this.textDearpointDelta.text = ParameterTextUtil.DearpointPlus(dearpoointDelta);
		}
	}
}
