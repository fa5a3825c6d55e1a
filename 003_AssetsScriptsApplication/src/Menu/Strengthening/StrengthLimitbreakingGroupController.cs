using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Util;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/// <summary>
	/// 強化の上限解放演出コントローラ.
	/// </summary>
	internal class StrengthLimitbreakingGroupController : ControllerBase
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

		/// <summary>
		/// テキスト：上限Lv.
		/// </summary>
		[SerializeField]
		private Text textMaxLevelPre;

		/// <summary>
		/// テキスト：限界解放段階（演出前）.
		/// </summary>
		[SerializeField]
		private Text textLimitbreakRankPre;

		/// <summary>
		/// テキスト：上限Lv（演出後）.
		/// </summary>
		[SerializeField]
		private Text textMaxLevel;

		/// <summary>
		/// テキスト：限界解放段階（演出後）.
		/// </summary>
		[SerializeField]
		private Text textLimitbreakRank;

		/// <summary>
		/// テキスト：親愛ランク（演出後）.
		/// </summary>
		[SerializeField]
		private Text textDearpoint;

		/// <summary>
		/// テキスト：親愛ランク(増加量).
		/// </summary>
		[SerializeField]
		private Text textDearpointDelta;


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
			// This runs before animationBaseSupport is assigned, so only the base object is hidden
			// and the Stop branch is skipped.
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
			// Update can run before OnInitailize assigns the support object, so it is skipped
			// until then.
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

			// Stop is called only on disable, and only once initialization has created the support
			// object.
			if( isEnable == false && this.animationBaseSupport != null )
			{
				// 無効にする場合はアニメーションも強制的に停止.
				this.animationBaseSupport.Stop();
			}
		}
		
		/// <summary>
		/// 上限Lvの設定.
		/// </summary>
		/// <param name="maxLevelPre">演出前上限解放Lv.</param> 
		/// <param name="limitbreakRankPre">演出前限界解放段階.</param> 
		/// <param name="maxLevel">演出後上限Lv</param>
		/// <param name="limitbreakRank">演出後限界解放段階.</param> 
		public void SetMaxLevel( long maxLevelPre, long limitbreakRankPre, long maxLevel, long limitbreakRank )
		{
			// The before and after values are written together; both stage texts go through
			// ParameterTextUtil.LimitbreakRank.
			this.textMaxLevelPre.text = maxLevelPre.ToString();
			this.textLimitbreakRankPre.text = ParameterTextUtil.LimitbreakRank( limitbreakRankPre );
			this.textMaxLevel.text = maxLevel.ToString();
			this.textLimitbreakRank.text = ParameterTextUtil.LimitbreakRank( limitbreakRank );
		}
		
		/// <summary>
		/// 親愛ランクの設定.
		/// </summary>
		/// <param name="dearpoint">親愛ポイント.</param> 
		/// <param name="dearpointDelta">親愛ポイントの増分.</param> 
		public void SetDearpoint( long dearpoint, long dearpointDelta )
		{
			// The total and the delta use different formatters: Dearpoint for the total,
			// DearpointPlus for the increment.
			this.textDearpoint.text = ParameterTextUtil.Dearpoint( dearpoint );
			this.textDearpointDelta.text = ParameterTextUtil.DearpointPlus( dearpointDelta );
		}

		/// <summary>
		/// アニメーション再生.
		/// </summary>
		/// <param name="animationName">アニメーション名</param>
		/// <param name="startTime">開始時間</param>
		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			// startTime is not passed on; both remaining arguments are always 0f, so every call
			// plays from the same position.
			this.animationBaseSupport.Play( animationName, 0f, 0f ); // わざとstartTimeは無視する.
		}

		/// <summary>
		/// 現在のアニメーションの再生時間を取得.
		/// </summary>
		/// <returns>現在のアニメーションの再生時間</returns>
		public float GetPlayTime()
		{
			// Like the other getters, this dereferences animationBaseSupport unchecked, so it
			// requires OnInitailize to have run first.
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
			// Callers poll this to wait for the limit-break effect to finish; the object must be
			// initialized.
			return this.animationBaseSupport.IsPlayEnd();
		}
	}
}
