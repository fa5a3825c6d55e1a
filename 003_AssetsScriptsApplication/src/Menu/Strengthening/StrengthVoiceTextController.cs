/*
 * Drives a speech-bubble UI object through one Animator: OnInitailize hides the object and wraps
 * the Animator in a UnityAnimatorSupport, which Update advances each frame. Callers show the
 * bubble with Enable(true), start a clip with PlayAnimation, then poll IsEnd, GetPlayTime,
 * GetPlayStep or GetCurrrentAnimationName to follow it. Enable(false) hides the object and stops
 * any running animation.
 */
using UnityEngine;
using Assets.Scripts.Application.Util;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/// <summary>
	/// 強化の吹き出しコントローラ.
	/// </summary>
	internal class StrengthVoiceTextController : ControllerBase
	{
		/// <summary>
		/// オブジェクト：UIベース.
		/// </summary>
		[SerializeField]
		private GameObject objectBase;
		
		/// <summary>
		/// アニメーター：ベース.
		/// </summary>
		[SerializeField]
		private Animator animatorBase;

		/////////////////////////////////
		// メンバ：アニメーション関係.
		/////////////////////////////////
		/// <summary>
		/// アニメーション制御：ベース.
		/// </summary>
		private UnityAnimatorSupport animationBaseSupport;
		
		//-------------------------------------------------------------------------------------------------------------------------------------
		//　初期化.
		//-------------------------------------------------------------------------------------------------------------------------------------
		
		protected override void OnInitailize()
		{
			// Enable runs before the support object exists, so its null check skips Stop here and
			// only the object is hidden.
			this.Enable(false);

			// アニメーション初期化.
			this.animationBaseSupport = new UnityAnimatorSupport(this.animatorBase);
		}
		
		//-------------------------------------------------------------------------------------------------------------------------------------
		//　ゲーム中の処理.
		//-------------------------------------------------------------------------------------------------------------------------------------
		
		/// <summary>
		/// 処理更新.
		/// </summary>
		public void Update()
		{
			// Skips advancing until OnInitailize has created the support object.
			if(this.animationBaseSupport != null)
			{
				this.animationBaseSupport.Update();
			}
		}
		
		/// <summary>
		/// 有効化の設定.
		/// </summary>
		/// <param name="isEnable">有効化フラグ</param>
		public void Enable( bool isEnable )
		{
			this.objectBase.SetActive( isEnable );

			// Enabling only shows the object and starts no clip, so PlayAnimation must follow
			// Enable(true).
			if( isEnable == false && this.animationBaseSupport != null )
			{
				// 無効にする場合はアニメーションも強制的に停止.
				this.animationBaseSupport.Stop();
			}
		}

		/// <summary>
		/// アニメーション再生.
		/// </summary>
		/// <param name="animationName">アニメーション名</param>
		/// <param name="startTime">開始時間</param>
		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			// Like the getters below, this needs OnInitailize to have run first, because the
			// support object is used here without a null check.
			this.animationBaseSupport.Play( animationName, 0f, 0f ); // わざとstartTimeは無視する.
		}

		/// <summary>
		/// 現在のアニメーションの再生時間を取得.
		/// </summary>
		/// <returns>現在のアニメーションの再生時間</returns>
		public float GetPlayTime()
		{
			return this.animationBaseSupport.GetCurrentPlayTime();
		}
		
		/// <summary>
		/// 現在再生しているアニメーション番号を取得.
		/// </summary>
		public int GetPlayStep()
		{
			return this.animationBaseSupport.GetStep();
		}

		/// <summary>
		/// 現在再生中のアニメーション名を取得.
		/// </summary>
		public string GetCurrrentAnimationName()
		{
			return this.animationBaseSupport.GetCurrentAnimationName();
		}
		
		/// <summary>
		/// アニメーションの終了.
		/// </summary>
		/// <returns>終了フラグ</returns>
		public bool IsEnd()
		{
			return this.animationBaseSupport.IsPlayEnd();
		}
		
	}
}
