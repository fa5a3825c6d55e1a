/*
 * Drives the strengthening result text and a separate effect object. The text animates through a
 * UnityAnimatorSupport wrapper, which OnInitailize builds and Update advances. Callers switch the
 * effect with EnableEffect and can read GetDelaySecondsEffect to time it. Hiding the text with
 * Enable(false) also stops the animation and hides the effect.
 */
using Assets.Scripts.Application.Util;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	// 強化した文章とアニメーション
	class StrengtheningTextController : ControllerBase
	{
		[SerializeField]
		GameObject objectBase = null;

		[SerializeField]
		Animator animatorBase = null;

		[SerializeField]
		GameObject objectEffect = null;

		// エフェクトの再生が遅れるまでの時間（「+-0」と出るタイミングで、0.5秒遅らせたいので0.5と設定する）
		[SerializeField]
		float particleDelaySeconds = 0.5f;

		UnityAnimatorSupport animationBaseSupport = null;

		#region ControllerBase

		protected override void OnInitailize()
		{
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
			if( isEnable == false )
			{
				if( animationBaseSupport != null )
				{
					animationBaseSupport.Stop();
				}

				// This runs on every hide, including the first call from OnInitailize before the
				// wrapper exists, so hiding the text always hides the effect too.
				EnableEffect( false );
			}
		}

		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			animationBaseSupport.Play( animationName, 0, 0 );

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


		public bool IsEnd()
		{
			return animationBaseSupport.IsPlayEnd();
		}

		public bool IsEnableEffect()
		{
			return objectEffect.activeSelf;
		}

		public void EnableEffect( bool isEnable )
		{
			objectEffect.SetActive( isEnable );
		}

		// エフェクトの遅延秒数を取得
		public float GetDelaySecondsEffect()
		{
			return particleDelaySeconds;
		}
	}
}
