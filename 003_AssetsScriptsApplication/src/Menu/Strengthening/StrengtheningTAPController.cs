/*
 * Shows, hides and animates the touch guide object through a UnityAnimatorSupport wrapper, which
 * OnInitailize creates and Update advances each frame. IsEnable reports the object's own active
 * flag, and the other methods forward playback and queries to the wrapper.
 */
using Assets.Scripts.Application.Util;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	// タッチガイドのコントローラ
	class StrengtheningTAPController : ControllerBase
	{
		[SerializeField]
		GameObject objectBase = null;

		[SerializeField]
		Animator animatorBase = null;

		UnityAnimatorSupport animationBaseSupport = null;


		#region ControllerBase

		protected override void OnInitailize()
		{
			// The object is hidden before the wrapper is built, so Stop is skipped on this first
			// call.
			Enable( false );
			animationBaseSupport = new UnityAnimatorSupport( animatorBase );
		}

		public void Update()
		{
			if( animationBaseSupport != null )
			{
				animationBaseSupport.Update();
			}
		}

		#endregion

		public void Enable( bool isEnable )
		{
			objectBase.SetActive( isEnable );
			if( isEnable == false & animationBaseSupport != null )
			{
				animationBaseSupport.Stop();
			}
		}

		public bool IsEnable()
		{
			// activeSelf ignores the parents, so this can be true while the guide is not visible
			// in the hierarchy.
			return objectBase.activeSelf;
		}

		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			animationBaseSupport.Play( animationName, 0, 0 );
		}

		public bool IsEnd()
		{
			return animationBaseSupport.IsPlayEnd();
		}

		// 再生時間取得
		public float GetPlayTime()
		{
			return animationBaseSupport.GetCurrentPlayTime();
		}

		// 再生ステップ取得
		public int GetPlayStep()
		{
			return animationBaseSupport.GetStep();
		}

		public string GetCurrrentAnimationName()
		{
			return animationBaseSupport.GetCurrentAnimationName();
		}

	}
}
