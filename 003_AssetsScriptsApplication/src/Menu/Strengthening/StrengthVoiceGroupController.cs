/*
 * Fills and animates up to five voice-line rows shown after a successful strengthening. Setup
 * joins the opened and not-opened voice lists from the summary data, activates one row per entry,
 * and copies each line into both a visible Text and a layout-only Text. OnInitailize hides the
 * group and wraps the Animator, and Update advances that wrapper each frame. The playback, pause
 * and time queries forward to the wrapper, while GetAnimeEndTimeSecondsEveryOpenVoiceNum maps a
 * line count to an end time set in the Inspector.
 */
using Assets.Scripts.Application.Util;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	// 強化成功時の、成長音声のコントローラ
	class StrengthVoiceGroupController : ControllerBase
	{
		[SerializeField]
		GameObject objectBase = null;

		[SerializeField]
		Animator animatorBase = null;

		[SerializeField]
		GameObject objectText1 = null;
		[SerializeField]
		Text textVoice1 = null;
		[SerializeField]
		Text textHiddenVoice1 = null; // レイアウト用

		[SerializeField]
		GameObject objectText2 = null;
		[SerializeField]
		Text textVoice2 = null;
		[SerializeField]
		Text textHiddenVoice2 = null; // レイアウト用

		[SerializeField]
		GameObject objectText3 = null;
		[SerializeField]
		Text textVoice3 = null;
		[SerializeField]
		Text textHiddenVoice3 = null; // レイアウト用

		[SerializeField]
		GameObject objectText4 = null;
		[SerializeField]
		Text textVoice4 = null;
		[SerializeField]
		Text textHiddenVoice4 = null; // レイアウト用

		[SerializeField]
		GameObject objectText5 = null;
		[SerializeField]
		Text textVoice5 = null;
		[SerializeField]
		Text textHiddenVoice5 = null; // レイアウト用
		
		// アニメーションが終わるまでの時間(タッチガイドが次に進むセリフの数を元に再生秒数は決まる）
		[SerializeField]
		float endAnimeTimeSecondsVoice1;
		[SerializeField]
		float endAnimeTimeSecondsVoice2;
		[SerializeField]
		float endAnimeTimeSecondsVoice3;
		[SerializeField]
		float endAnimeTimeSecondsVoice4;
		[SerializeField]
		float endAnimeTimeSecondsVoice5;
		
		/// <summary>
		/// Created in OnInitailize, and every playback method below dereferences it, so none of
		/// them may be called before initialization.
		/// </summary>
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

		// モデル情報にデータ初期化
		public void Setup( StrengtheningSceneManager.SummarizeData data )
		{
			// When the voice phase is skipped, the rows and texts keep whatever state they already
			// had, and no row is shown or hidden here.
			if( data.isSkipPhaseOpenVoice )
			{
				return;
			}

			// Opened lines come first, then not-opened ones. The list is a new copy, so AddRange
			// leaves data.openVoice unchanged.
			List<string> voiceList = new List<string>( data.openVoice );
			voiceList.AddRange( data.notOpenVoice );
			int allOpenVoicNum = voiceList.Count; // 解放度が上がったセリフの種類数

			// For example, 2 opened lines and 1 not-opened line give 3, so rows 1 to 3 are shown
			// and rows 4 and 5 are hidden. With more than five lines, only the first five appear.
			objectText1.SetActive( 1 <= allOpenVoicNum );
			objectText2.SetActive( 2 <= allOpenVoicNum );
			objectText3.SetActive( 3 <= allOpenVoicNum );
			objectText4.SetActive( 4 <= allOpenVoicNum );
			objectText5.SetActive( 5 <= allOpenVoicNum );

			int voiceListIndex = 0;
			// Each guard fills the next row in order and writes the same string to the visible
			// Text and its hidden layout twin. Rows past the count keep their old text but stay
			// inactive.
			if( voiceList.Count > voiceListIndex )
			{
				textVoice1.text = voiceList[voiceListIndex];
				textHiddenVoice1.text = voiceList[voiceListIndex];
				++voiceListIndex;
			}
			if( voiceList.Count > voiceListIndex )
			{
				textVoice2.text = voiceList[voiceListIndex];
				textHiddenVoice2.text = voiceList[voiceListIndex];
				++voiceListIndex;
			}
			if( voiceList.Count > voiceListIndex )
			{
				textVoice3.text = voiceList[voiceListIndex];
				textHiddenVoice3.text = voiceList[voiceListIndex];
				++voiceListIndex;
			}
			if( voiceList.Count > voiceListIndex )
			{
				textVoice4.text = voiceList[voiceListIndex];
				textHiddenVoice4.text = voiceList[voiceListIndex];
				++voiceListIndex;
			}
			if( voiceList.Count > voiceListIndex )
			{
				textVoice5.text = voiceList[voiceListIndex];
				textHiddenVoice5.text = voiceList[voiceListIndex];
				++voiceListIndex;
			}
		}

		public void Enable( bool isEnable )
		{
			objectBase.SetActive( isEnable );
			if( isEnable == false & animationBaseSupport != null )
			{
				animationBaseSupport.Stop();
			}
		}
		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			animationBaseSupport.Play( animationName, 0, 0 );
		}

		// タイムライン参照の再生時間取得
		public float GetPlayTime()
		{
			return animationBaseSupport.GetCurrentPlayTime();
		}

		// Unity参照の現時点での再生時間を取得
		public float GetPlayTimeFromUnity()
		{
			return animationBaseSupport.GetCurrentPlayTimeFromUnity();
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

		public void PauseAnimation()
		{
			animationBaseSupport.Pause();
		}

		public bool IsPauseAnimation()
		{
			return animationBaseSupport.IsPause();
		}
		
		// 開いたセリフの数ごとのアニメーションが終わる時間を取得
		public float GetAnimeEndTimeSecondsEveryOpenVoiceNum( int opneVoiceNum )
		{
			// Counts outside 1 to 5, including 0, fall through the switch and return 0.
			float ret = 0.0f;

			switch( opneVoiceNum )
			{
			case 1:
				ret = endAnimeTimeSecondsVoice1;
				break;
			case 2:
				ret = endAnimeTimeSecondsVoice2;
				break;

			case 3:
				ret = endAnimeTimeSecondsVoice3;
				break;

			case 4:
				ret = endAnimeTimeSecondsVoice4;
				break;

			case 5:
				ret = endAnimeTimeSecondsVoice5;
				break;
			}

			return ret;
		}
	}
}
