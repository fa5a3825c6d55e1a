/*
 * Shows, hides and animates one object's Animator through a UnityAnimatorSupport wrapper, which
 * OnInitailize builds and Update advances each frame. IsEnable reads the object's activeSelf, and
 * the other methods forward playback and queries to the wrapper.
 */
using Assets.Scripts.Application.Util;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	// 経験値バーの矢印
	class StrengtheningYajirusiController : ControllerBase
	{
		[SerializeField]
		GameObject objectBase = null;

		[SerializeField]
		Animator animatorBase = null;

		UnityAnimatorSupport animationBaseSupport = null;

		#region ControllerBase

		protected override void OnInitailize()
		{
			// Enable runs before the wrapper exists, so only the object is hidden and Stop is
			// skipped.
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
			return objectBase.activeSelf;
		}

		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			// Needs OnInitailize to have run, because the wrapper is null until then.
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
