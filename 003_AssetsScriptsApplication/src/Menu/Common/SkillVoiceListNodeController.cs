/*
 * Draws one row of a skill/voice list. Setup first hides all three display variants, then shows
 * either the acquired variant, with the skill check mark only for skills, or the inverted variant
 * for entries not yet acquired. It writes the text into whichever variant's label is visible and
 * sets the NEW badge.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Dorvatro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// スキルボイスリストコントロール
	/// </summary>
    class SkillVoiceListNodeController : ControllerBase
    {
		[SerializeField]
		private GameObject objectBase;

		[SerializeField]
		private UIButton buttionSkillVoiceListNode;

		[SerializeField]
		private GameObject objectSkillCheckBase;

		[SerializeField]
		private Text textSkill;

		[SerializeField]
		private GameObject objectVoiceColorBase;

		[SerializeField]
		private Text textVoiceCollection;

		[SerializeField]
		private GameObject objectNew;

		[SerializeField]
		private GameObject objectInvert;

		[SerializeField]
		private Text textInvertVoiceCollection;

		// 表示有効
		public void Enable( bool isEnable )
		{
			objectBase.SetActive( isEnable );
		}

		/// <summary>
		/// ボイスリスト表示
		/// </summary>
		/// <param name="isSkill">スキルならtrue</param>
		/// <param name="text">テキスト</param>
		/// <param name="isNew">NEWアイコン表示フラグ</param>
		/// <param name="isGet">取得しているか否か</param>
		public void Setup( bool isSkill, string text, bool isNew, bool isGet, bool isEnableButton = true )
		{
			// Resetting every variant first makes sure a reused node keeps no state from its
			// previous Setup call.
			objectSkillCheckBase.SetActive( false );
			objectVoiceColorBase.SetActive( false );
			objectInvert.SetActive( false );
			// This only toggles the button component's enabled flag; the row stays visible either
			// way.
			this.buttionSkillVoiceListNode.enabled = isEnableButton;
			if( isGet )
			{
				if( isSkill )
				{
					objectSkillCheckBase.SetActive( true );
				}
				objectVoiceColorBase.SetActive( true );
				textVoiceCollection.text = text;
			}
			else 
			{
				objectInvert.SetActive( true );
				textInvertVoiceCollection.text = text;
			}

			this.EnableNewBadge( isNew );
			
		}

		/// <summary>
		/// ボタンにAction設定
		/// </summary>
		/// <param name="action"></param>
		public void SetOnClickButtonAction( UnityAction action )
		{
			// Listeners are added rather than replaced, so each call adds one more action that
			// runs on click.
			buttionSkillVoiceListNode.onClick.AddListener( action );
		}

		// NEW有効無効設定
		public void EnableNewBadge( bool isEnable )
		{
			this.objectNew.SetActive( isEnable );
		}
	}
}
