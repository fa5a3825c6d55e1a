/*
 * Drives the presentation shown after a card is trained. It turns a card enhancement result into a
 * SummarizeData snapshot of before and after values, loads the card texture and any unlocked photo
 * textures, then steps through a fixed sequence of phases with a state machine. StartScene relies
 * on Loading having already set enhancementResult, userCard and summarizeData; it registers the
 * phases and enters First. Each frame, Update records whether a tap happened, and the current
 * phase's update method reads it through IsTap. Phases with nothing to show jump to the next one,
 * and reaching Exit sets IsDone. A debug path builds a synthetic result through SetDebugParam and
 * MakeParamFromDebugParam, and its auto flag makes every frame count as a tap.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Dorvatro;
using Assets.Scripts.Application.Util;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.ResourceFile;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	/**
	 * 育成後演出シーンを管理するクラスです.
	 */
	public class StrengtheningSceneManager : ManagerBase
	{
		/**
		 * マネージャのシングルトンです.
		 */
		private static StrengtheningSceneManager instance;

		/**
		 * マネージャのシングルトンを返します.
		 */
		public static StrengtheningSceneManager Instance
		{
			get
			{
				// Assigned in Awake and reset to null in OnDestroy, so this returns null while no
				// manager object exists.
				return instance;
			}
		}

		#region SubClass

		/**
		 *	EXPボーナス情報
		 */
		public class ExpBonusNode
		{
			/// <summary>
			/// One slice of the card EXP that was actually gained. SummarizeResult leaves the name
			/// empty for the base share and uses "vip" or "campaign" for the bonus shares.
			/// </summary>
			public string	bonusName = "";
			/// <summary>
			/// Part of the real EXP gain credited to this slice, clipped so that the slices
			/// together never exceed that gain.
			/// </summary>
			public long		experience	= 0;

			public 	ExpBonusNode( string a_bonusName, long a_experience )
			{
				bonusName		= a_bonusName;
				experience		= a_experience;
			}
		}


		/**
		 *	写真情報
		 */
		public class PhotoNode
		{
			/// <summary>
			/// Card resource index of an unlocked photo; Loading casts it to CardResourceIndex to
			/// build the asset file name.
			/// </summary>
			public long			resourceIndex		= 0;
			/// <summary>
			/// Filled by the asynchronous load callback in Loading and null until that load
			/// completes; while null, EnableNewPhoto leaves the changed card texture as it was.
			/// </summary>
			public Texture2D	texture				= null;

			public 	PhotoNode( long a_resourceIndex )
			{
				resourceIndex		= a_resourceIndex;
			}
		}


		/**
		 *	スキルボーナス情報
		 */
		public class SkillBonusNode
		{
			/// <summary>
			/// Passive skill slot number, 1 or 2, matching the passive_skill_1 and passive_skill_2
			/// flags of the result.
			/// </summary>
			public int		index			= 0;
			public string	description		= "";

			public 	SkillBonusNode( int a_index, string a_description )
			{
				index			= a_index;
				description		= a_description;
			}
		}


		/**
		 * EXPボーナスタイプです.
		 */
		public enum ExpBonusType
		{
			/// <summary>
			/// SummarizeResult only ever adds Vip and Campaign to experienceBounsTypeList; Base is
			/// never added there.
			/// </summary>
			Base		= 0,	// 以外
			Vip,				// プレミアムサポーター
			Campaign,			// キャンペーン
		}


		/**
		 * 状態です.
		 */
		private enum State
		{
			/// <summary>
			/// Phases run in declaration order from First to Exit, except that ReleaseNewPhoto
			/// re-enters itself once for each further unlocked photo. Skippable phases hand over to
			/// the next one when their summary flag says there is nothing to show.
			/// </summary>
			First				= 0,	// 最初
			Limitbreak,					// 限界突破
			CompleteTraining,			// 育成完了
			ReleaseNewPhoto,			// 花摘み(新しい写真の解放)
			ReleasePassiveSkill,		// 好感度要素のスキル解放
			ReleaseNewVoice,			// 新ボイス解放
			ClosenessGrowUP,			// 親密度成長
			Exit,						// 終了
		}


		/**
		 * サマライズデータです.
		 */
		public class	SummarizeData
		{
			// 限界突破での演出をスキップするか
			public bool			isSkipPhaseLimitbreak		= false;

			// 限界枚数とランク数
			public long			levelMaxPre					= 0;
			/// <summary>
			/// Each value that has a matching *Pre field holds the state after training, and
			/// SummarizeResult derives the *Pre value by subtracting the gain reported in the
			/// result.
			/// </summary>
			public long			levelMax					= 0;
			public long			limitbreakRankPre			= 0;
			public long			limitbreakRank				= 0;

			// 親密度
			public long			dearpointLimitbreak			= 0;
			/// <summary>
			/// Dear point gained from limit break alone: the result's total dear point minus the
			/// part credited to new voices.
			/// </summary>
			public long			dearpointLimitbreakDelta	= 0;

			// カードレベル
			public long			levelPre					= 0;
			public long			level						= 0;

			// カードExp
			public long			experiencePre				= 0;
			public long			experience					= 0;
			public long			experienceDelta				= 0;
			/// <summary>
			/// Slices of experienceDelta in base, VIP, campaign order. A bonus that is active but
			/// finds no EXP left to claim gets no slice.
			/// </summary>
			public List<StrengtheningSceneManager.ExpBonusNode>	experienceBonus = new List<StrengtheningSceneManager.ExpBonusNode>();
			/// <summary>
			/// Holds every bonus type with a positive amount, whether or not that bonus received a
			/// slice in experienceBonus.
			/// </summary>
			public List<StrengtheningSceneManager.ExpBonusType>	experienceBounsTypeList = new List<StrengtheningSceneManager.ExpBonusType>();
			public bool			isExperienceBonusVip		= false;
			public bool			isExperienceBonusCampaign	= false;

			// スコア
			public long			scoreAttributePre			= 0;
			public long			scoreAttribute				= 0;
			public long			scoreAttributeDelta			= 0;

			// スキル
			public bool			isHaveSkill					= false;
			public long			skillLevelPre				= 0;
			public long			skillLevel					= 0;
			public long			skillLevelMax				= 0;
			public long			skillExperiencePre			= 0;
			public long			skillExperience				= 0;
			public long			skillExperiecneDelta		= 0;

			// 花摘み
			public bool			isSkipPhaseOpenPhoto		= false;
			/// <summary>
			/// One node per picture ID in the result, kept in result order; EnableNewPhoto consumes
			/// one node on each pass.
			/// </summary>
			public List<StrengtheningSceneManager.PhotoNode>	openPhoto = new List<StrengtheningSceneManager.PhotoNode>();

			// スキルボーナス
			public bool										isSkipPhaseOpenSkillBonus	= false;
			/// <summary>
			/// At most two entries, slot 1 before slot 2, and filled only for cards that have an
			/// active skill.
			/// </summary>
			public List<StrengtheningSceneManager.SkillBonusNode>			SkillBonusList	= new List<StrengtheningSceneManager.SkillBonusNode>();

			// ボイス
			public bool			isSkipPhaseOpenVoice		= false;
			/// <summary>
			/// Voice IDs unlocked by this training, taken from the master card's interlude voice
			/// slots named in the result.
			/// </summary>
			public List<string>	openVoice					= new List<string>();
			/// <summary>
			/// Voice IDs whose slot flag on the card is still 0.
			/// </summary>
			public List<string>	notOpenVoice				= new List<string>();
			/// <summary>
			/// Number of voice slots defined on the master card that are either still locked or
			/// were unlocked by this result; it stays 0 when the voice phase is skipped.
			/// </summary>
			public int			notOpenVoiceNum				= 0;

			// 親密度
			public bool			isSkipPhaseDearpoint		= false;
			/// <summary>
			/// Dear point after the voice gain. It equals dearpointLimitbreak plus the voice share,
			/// so the closeness display continues from the value the limit break display ended on.
			/// </summary>
			public long			dearpointNewVoice			= 0;
			public long			dearpointNewVoiceDelta		= 0;

		};


		/**
		 * 演出で使用されるデータです.
		 */
		private class	DirectionData
		{
			// 育成完了フェーズ
			public bool			lvupIsDelayEffect			= false;		// Lvup遷移直後がつまらないので、Effectタイミングをずらすかどうか
			/// <summary>
			/// Seconds accumulated while a delayed level-up text effect is pending;
			/// UpdateCompleteTraining compares this with the text controller's delay before it
			/// turns the effect on.
			/// </summary>
			public float		lvupEffectWatiTime			= 0.0f;			// Lvup前タップ無効経過時間

			// 花摘み
			public long			photoPhasePlayNum			= 0;			// 花摘み表示回数

			// スキル
			public long			bonusSkillPhasePlayNum		= 0;			// スキル解放演出表示回数

			// ボイス
			public float		voiceAnimationEndTime		= 0f;			// ボイス解放演出での最後のアニメーション
			/// <summary>
			/// Group animation that ends the voice reveal, chosen from the number of unlocked
			/// voices. It is null until a voice phase with 1 to 5 voices has been entered.
			/// </summary>
			public string		voiceAnimationEndName		= null;
		}


		/**
		 * デバッグ用パラメーター.
		 */
		public class	StrengtheningDebugParam
		{
			/// <summary>
			/// Card to simulate on. Card is a reference type here, so MakeParamFromDebugParam
			/// changes this object's rank, EXP, level, skill and voice fields in place.
			/// </summary>
			public Dorvatro.Card	card	= null;			// カード情報

			/// <summary>
			/// Base EXP to add. Together with the two bonus amounts below, it is capped at the EXP
			/// still needed to reach the new max level.
			/// </summary>
			public int			addExp;					// 獲得経験値
			public int			addExpVip;				// VIPボーナスだけで貰った獲得経験値
			public int			addExpCampaign;			// キャンペーンボーナスだけで貰った獲得経験値
			public int			addSkillExp;			// 獲得スキルポイント
			/// <summary>
			/// Added to the card's current rank, with the resulting rank capped at 4.
			/// </summary>
			public int			addLimitbreakRank;		// 獲得限界突破ランク
			public int			addDearpointByLimitbreak;	// 限界突破での獲得親密度
			/// <summary>
			/// Threshold count: 1, 2, or 3 and above request one, two or three fixed photo indices,
			/// and each one is kept only if its file is present in local storage.
			/// </summary>
			public int			addPhotoRelease;		// 訪問写真窓開放
			/// <summary>
			/// Unlocks voice numbers 1 through this value.
			/// </summary>
			public int			addVoiceRelease;		// ボイス窓開放

			/// <summary>
			/// Counted both in the result's total dear point and as its new-voice share.
			/// </summary>
			public int			addDearpointByVoiceRelease;	// 訪問写真窓開放での獲得親密度

			/// <summary>
			/// When true, Update reports a tap on every frame. Each phase's update skips the branch
			/// that plays the tap animations, so only the branch that moves to the next state
			/// reacts to these taps.
			/// </summary>
			public bool			isAuto					= false;	// 演出を自動で次の演出に移行させるか
		}

		#endregion SubClass


		/**
		 * 限界突破フレーズのテキストエントリーアニメーション.
		 */
		private const string	BGEntryAnimationName		    = "StrengthBGAnim";


		/**
		 * 限界突破フレーズの矢印アニメーション.
		 */
		private const string	YajirusiEntryAnimationName		= "StrengtheningYajirusiAnim";


		/**
		 * 初回フレーズのカードアニメーション.
		 */
		private const string	BaseEntryAnimationNameFirst 	= "StrengtheningStartLoop";

		/**
		 * 初回フレーズのカードアニメーション.
		 */
		private const string	BaseEntryAnimationNameDefault	= "StrengtheningStartScene";

		/**
		 * 初回フレーズのカードアニメーション.(先へ進む)
		 */
		private const string	BaseTapAnimationName 			= "StrengtheningStartTap";

		/**
		 * 限界突破育成完了フレーズのカードアニメーション.
		 */
		private const string	BaseEntryAnimationNameLvup		= "StrengtheningScenePart1";


		/**
		 * 限界突破育成完了フレーズのカードアニメーション.(先へ進む)
		 */
		private const string	BaseTapAnimationNameLvup		= "StrengtheningScenePart2";

		/**
		 * カード変更フレーズのカードアニメーション.
		 */
		private const string	BaseEntryCardChangeAnimationName		= "StrengtheningCardChange";


		/**
		 * カード変更フレーズのカードアニメーション.(先へ進む)
		 */
		private const string	BaseTapCardChangeAnimationName			= "StrengtheningCardChangeTap";

		/**
		 * 先へ進むの演出名.
		 */
		private const string	TapAnimationName			= "StrengthTAP";


		/**
		 * 限界突破テキストのテキストエントリーアニメーション.
		 */
		private const string	LimitbreakTextEntryAnimationName		= "StrengthLimitbreakingText";


		/**
		 * 限界突破テキストのテキストタップアニメーション.
		 */
		private const string	LimitbreakTextTapAnimationName		= "StrengthLimitbreakingText Tap";


		/**
		 * 限界突破グループのテキストエントリーアニメーション.
		 */
		private const string	LimitbreakGroupEntryAnimationName		= "StrengthLimitbreakingGroupAnim";


		/**
		 * 限界突破グループのテキストタップアニメーション.
		 */
		private const string	LimitbreakGroupTapAnimationName		= "StrengthLimitbreakingGroupAnimTap";


		/**
		 * 線育成完了演出のエントリーアニメーション.
		 */
		private const string	LvupEntryAnimationName		= "StrengtheningLvupAnim";


		/**
		 * 線育成完了演出のタップアニメーション.
		 */
		private const string	LvupTapAnimationName 		= "StrengtheningLvupAnimTap";


		/**
		 * 育成完了テキストのエントリーアニメーション.
		 */
		private const string	LvupTextEntryAnimationName	= "StrengtheningTextAnimBefore";


		/**
		 * 育成完了テキストの開始アニメーション.
		 */
		private const string	LvupTextStartAnimationName	= "StrengtheningTextAnim";


		/**
		 * 育成完了テキストのタップアニメーション.
		 */
		private const string	LvupTextTapAnimationName 	= "StrengtheningTextAnimTap";


		/**
		 * 花摘みテキストのエントリーアニメーション.
		 */
		private const string	CardOpenEntryAnimationName	= "StrengthCardopenText AnimBefore";


		/**
		 * 花摘みテキストの開始アニメーション.
		 */
		private const string	CardOpenStartAnimationName 	= "StrengthCardopenText Anim";


		/**
		 * 花摘みテキストのタップアニメーション.
		 */
		private const string	CardOpenTapAnimationName 	= "StrengthCardopenText AnimTap";


		/**
		 * スキル解放テキストのエントリーアニメーション.
		 */
		private const string	BonusTextEntryAnimationName	= "StrengthBonusTextAnimBefore";


		/**
		 * スキル解放テキストの開始アニメーション.
		 */
		private const string	BonusTextStartAnimationName = "StrengthBonusTextAnim";


		/**
		 * スキル解放テキストのタップアニメーション.
		 */
		private const string	BonusTextTapAnimationName 	= "StrengthBonusTextAnimTap";


		/**
		 * スキル解放グループのテキストエントリーアニメーション.
		 */
		private const string	BonusGroupEntryAnimationName		= "StrengthBonusGroupAnim";


		/**
		 * スキル解放グループのテキストタップアニメーション.
		 */
		private const string	BonusGroupTapAnimationName		= "StrengthBonusGroupAnimTap";

		/**
		 * ボイステキストのエントリーアニメーション.
		 */
		private const string	VoiceTexEntryAnimationName	= "StrengthVoiceTextAnimBefore";


		/**
		 * ボイステキストの開始アニメーション.
		 */
		private const string	VoiceTextStartAnimationName = "StrengthVoiceTextAnim";


		/**
		 * ボイステキストのタップアニメーション.
		 */
		private const string	VoiceTextTapAnimationName 	= "StrengthVoiceTextAnimTap";


		/**
		 * ボイスグループのフルエントリーアニメーション.
		 */
		private const string	VocieGroupEntryAnimationName 	= "StrengthVoiceGroupFull";


		/**
		 * ボイスグループのフォーカス1アニメーション.
		 */
		private const string	VocieGroupTapAnimationName1 	= "StrengthVoiceGroupF01";


		/**
		 * ボイスグループのフォーカス2アニメーション.
		 */
		private const string	VocieGroupTapAnimationName2 	= "StrengthVoiceGroupF02";


		/**
		 * ボイスグループのフォーカス3アニメーション.
		 */
		private const string	VocieGroupTapAnimationName3 	= "StrengthVoiceGroupF03";


		/**
		 * ボイスグループのフォーカス4アニメーション.
		 */
		private const string	VocieGroupTapAnimationName4 	= "StrengthVoiceGroupF04";


		/**
		 * ボイスグループのフォーカス5アニメーション.
		 */
		private const string	VocieGroupTapAnimationName5 	= "StrengthVoiceGroupF05";


		/**
		 * 親密度テキストのエントリーアニメーション.
		 */
		private const string	ClosenessTextEntryAnimationName		= "StrengthClosenessText AnimBefore";


		/**
		 * 親密度テキストの開始アニメーション.
		 */
		private const string	ClosenessTextStartAnimationName   	= "StrengthClosenessText Anim";


		/**
		 * 親密度テキストのタップアニメーション.
		 */
		private const string	ClosenessTextTapAnimationName	 	= "StrengthClosenessText AnimTap";


		/**
		 * 親密度グループのテキストエントリーアニメーション.
		 */
		private const string	ClosenessGroupEntryAnimationName	= "StrengthClosenessGroupAnim";


		/**
		 * 親密度グループのテキストタップアニメーション.
		 */
		private const string	ClosenessGroupTapAnimationName		= "StrengthClosenessGroupAnimTap";


		/// <summary>
		/// Every controller below must be assigned in the scene, because Loading, StartScene and
		/// EndScene call them without null checks.
		/// </summary>
		[SerializeField]
		private StrengtheningBGController controllerBG							= null;		// 背景コントローラー

		[SerializeField]
		private StrengtheningYajirusiController controllerYajirusi				= null;		// 矢印コントローラー

		[SerializeField]
		private EffectAreaController controllerEffectArea						= null;		// エフェクトエリアコントローラー

		[SerializeField]
		private	StrengtheningTAPController controllerTap						= null;		// TAPコントローラー

		[SerializeField]
		private StrengtheningController controllerStrengthening					= null;		// 育成演出コントローラー

		[SerializeField]
		private StrengtheningLvupController controllerLvup						= null;		// 線育成完了コントローラー

		[SerializeField]
		private	StrengtheningTextController	controllerStrengtheningText			= null;		// テキスト系コントローラー

		[SerializeField]
		private StrengthLimitbreakingTextController controllerLimitbreakingText	= null;		// 限界突破テキスト主

		[SerializeField]
		private StrengthLimitbreakingGroupController controllerLimitbreakGroup	= null;		// 限界突破グループ

		[SerializeField]
		private StrengthClosenessTextController	controllerClosenessText			= null;		// 親密度テキスト

		[SerializeField]
		private StrengthClosenessGroupController controllerClosenessGroup		= null;		// 親密度グループ

		[SerializeField]
		private StrengthCardopenTextController	controllerCardopenText			= null;		// 写真解放テキスト

		[SerializeField]
		private StrengthBonusGroupController controllerBonusGroup				= null;		// スキル補正グループ

		[SerializeField]
		private StrengthBonusTextController	controllerBonusText					= null;		// スキル補正テキスト

		[SerializeField]
		private StrengthVoiceTextController	controllerVoiceText					= null;		// ボイス解放テキスト

		[SerializeField]
		private StrengthVoiceGroupController	controllerVoiceGroup			= null;		// ボイス解放グループ


		/**
		 * ステートマシーンです.
		 */
		private Util.StateMachine		stateMachine	= new Util.StateMachine();


		/**
		 * 育成結果のデータです.
		 */
		private MemberTraningController.RestoreData		trainingData	= null;		// 育成前のデータ

		/// <summary>
		/// Set in Loading from CardService, or by MakeParamFromDebugParam. While it is null,
		/// Loading ends the scene at once and StartScene registers no phases.
		/// </summary>
		private Proto.EnhancementResult					enhancementResult	= null;		// 育成結果

		/// <summary>
		/// Recomputed at the top of each Update before the state machine runs, so it is true only
		/// during the frame in which the tap happened.
		/// </summary>
		private bool								IsTriggerTap		= false;	// このフレームでタップされたか


		/**
		 * サマライズデータです.
		 */
		private StrengtheningSceneManager.SummarizeData					summarizeData	= new StrengtheningSceneManager.SummarizeData();


		/**
		 * 演出に使うデータです.
		 */
		private StrengtheningSceneManager.DirectionData					directionData	= new StrengtheningSceneManager.DirectionData();


		/**
		 * カード情報です.
		 */
		private Dorvatro.Card							userCard			= null;		// ベースのカード


		/**
		 * 表示するカードリソースのインデックスです.
		 */
		private CardResourceIndex					baseResourceIndex	= CardResourceIndex.NORMAL;


		/**
		 * カードに関連するメンバー情報です.
		 */
		private Dorvatro.Member						userMember			= null;


		/**
		 * カードのテクスチャです.
		 */
		private Texture2D							textureBaseCard		= null;


		/**
		 * 共通SEの再生情報です.
		 */
		private Cri.Sound.PlayInfoSe				se0013				= null;


		/**
		 * デバッグパラメーターです.
		 */
		private StrengtheningSceneManager.StrengtheningDebugParam	debugParam	= null;


		/**
		 * SE再生済みかどうかです.
		 */
		public bool IsPlaySE
		{
			// Cleared on every phase enter and exit; the tap sound in each phase plays only while
			// this is false.
			get;
			set;
		}


		/**
		 * 育成演出シーンの初期化をします.
		 */
		public System.Collections.IEnumerator Loading( StrengtheningSceneModel arg )
		{
			// DirectionInfoからパラメータ代入
			if (debugParam == null)
			{
				// Normal path: read the result from the server. When a debug parameter is set,
				// this block is skipped, so MakeParamFromDebugParam must already have filled
				// enhancementResult, userCard and userMember.
				enhancementResult	= CardService.EnhancementResult;

				// 表示に必要な情報がそろっていない時は演出を終了
				if (enhancementResult == null || arg == null)
				{
					// Marks the scene finished and stops before any controller is initialized.
					IsDone	= true;

					yield break;
				}

				// 演出に必要なデータの初期化
				baseResourceIndex	= (CardResourceIndex)enhancementResult.before_resource_idx;
				// baseResourceIndex above takes the resource that was shown before training. A
				// tutorial card carried in the result takes precedence over looking up
				// arg.BaseCardId in the user data.
				if (enhancementResult.tutorial_card != null)
				{
					userCard			= enhancementResult.tutorial_card;
				}
				else
				{
					userCard	= UserService.GetCard(arg.BaseCardId);
				}

				// The member is found through the master card's member_id, and its dear point
				// feeds the closeness values in SummarizeResult.
				Quanonia.Card masterCard	= MasterUtil.GetCardMaster(userCard);
				userMember		= UserService.GetMember(masterCard.member_id);
			}

			// コントローラーの初期化
			controllerBG.Initialize();
			controllerYajirusi.Initialize();
			controllerEffectArea.Initialize();
			controllerStrengthening.Initialize();
			controllerTap.Initialize();
			controllerLvup.Initialize();
			controllerStrengtheningText.Initialize();
			controllerLimitbreakingText.Initialize();
			controllerLimitbreakGroup.Initialize();
			controllerClosenessText.Initialize();
			controllerClosenessGroup.Initialize();
			controllerCardopenText.Initialize();
			controllerBonusGroup.Initialize();
			controllerBonusText.Initialize();
			controllerVoiceText.Initialize();
			controllerVoiceGroup.Initialize();

			// Must run after userCard, userMember and enhancementResult are set. It must also run
			// before the photo loop below, which reads openPhoto and isSkipPhaseOpenPhoto from its
			// output.
			SummarizeResult();

			// 育成用のカードロード
			string filename	= MasterUtil.GetCardFileName(CardSize.M, userCard, baseResourceIndex);
			// The load is asynchronous. The callback stores the texture in textureBaseCard, which
			// EnableNewPhoto later reapplies to the card controller on each photo pass.
			SingletonBehaviour<AsyncLoadingManager>.Instance.Request(29000, AsyncLoadingManager.Category.AssetBundle, filename, filename, AsyncLoadingManager.Option.None, (AsyncLoadingManager.Slot req ) =>
			{
				textureBaseCard	= SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(req.dataPath, req.inDataName);
				controllerStrengthening.SetCardTexture(textureBaseCard);
			}, null, false);

			// レアリティ表示の更新
			Quanonia.CardProperty		masterCardProperty	= MasterUtil.GetCardProperty(userCard);
			Quanonia.Card				masterCardData		= MasterUtil.GetCardMaster(userCard);
			// The rarity badge combines the master card's rarity with the card property's
			// awakening type.
			controllerStrengthening.EnableRarity(true, masterCardData.rarity, (CardAwakening)masterCardProperty.awakening_type);

			// サマライズ結果から写真をロードさせる (すでに見たことがあるやつはよしなにしてくれるSingleton君)
			if (!summarizeData.isSkipPhaseOpenPhoto )
			{
				// The node is passed in explicitly, so each callback writes its texture into the
				// PhotoNode it was requested for.
				Action<string,string,StrengtheningSceneManager.PhotoNode> loadTexture	= delegate(string dataPath, string inDataName, StrengtheningSceneManager.PhotoNode node )
				{
					node.texture	= SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(dataPath, inDataName);
				};

				foreach ( StrengtheningSceneManager.PhotoNode node in summarizeData.openPhoto )
				{
					// Each photo's file name is built from the same card, with the photo's
					// resource index in place of the base index.
					string	photoFilename		= MasterUtil.GetCardFileName(CardSize.M, userCard, (CardResourceIndex)node.resourceIndex);
					SingletonBehaviour<AsyncLoadingManager>.Instance.Request(29000, AsyncLoadingManager.Category.AssetBundle, photoFilename, photoFilename, AsyncLoadingManager.Option.None, (AsyncLoadingManager.Slot req ) =>
					{
						loadTexture(req.dataPath, req.inDataName, node);
					}, null, false);
				}
			}

			// Yields whatever IsFinishLoading returns, so the coroutine that runs Loading waits on
			// the loader before it continues.
			yield return SingletonBehaviour<AsyncLoadingManager>.Instance.IsFinishLoading();
		}


		/**
		 * 育成演出シーンを開始をします.
		 */
		public override void StartScene(Scene.Base scene)
		{
			// The base call runs first in every case.
			base.StartScene(scene);

			// 演出を表示するために必要な情報がそろっていない時は演出を終了
			if (enhancementResult == null)
			{
				// No phases are registered and no state is set, so the state machine has nothing
				// to run and no presentation is shown.
				return;
			}

			// 共通SEの再生
			se0013	= new Cri.Sound.PlayInfoSe(71);

			// 育成完了カードアニメーション初期化
			controllerLvup.InitializeExpAnimation(userCard, summarizeData);
			// Both controllers receive the whole summary up front, so SummarizeResult must have
			// run before this point.
			controllerVoiceGroup.Setup(summarizeData);

			// 育成演出アニメーション開始
			controllerBG.EnableStrengtheningBG(true);
			// The strengthening background is turned off again when CompleteTraining exits; later
			// phases switch on the limit break background instead.
			controllerBG.PlayAnimation(BGEntryAnimationName);

			// ステートマシン登録
			stateMachine.Register((int)State.First,				UpdateFirst,				(prev, next) => EnableFirst(true),					(prev, next) => EnableFirst(false));
			// Each phase registers an update method plus enter and exit callbacks that call the
			// matching Enable method with true or false; the prev and next IDs are ignored.
			stateMachine.Register((int)State.Limitbreak,		UpdateLimitbreak,			(prev, next) => EnableLimitbreak(true),				(prev, next) => EnableLimitbreak(false));
			stateMachine.Register((int)State.CompleteTraining,	UpdateCompleteTraining,		(prev, next) => EnableCompleteTraining(true),		(prev, next) => EnableCompleteTraining(false));
			stateMachine.Register((int)State.ReleaseNewPhoto,	UpdateNewPhoto,				(prev, next) => EnableNewPhoto(true),				(prev, next) => EnableNewPhoto(false));
			stateMachine.Register((int)State.ReleasePassiveSkill, UpdateReleasePassiveSkill, (prev, next) => EnableReleasePassiveSkill(true),	(prev, next) => EnableReleasePassiveSkill(false));
			stateMachine.Register((int)State.ReleaseNewVoice,	UpdateReleaseNewVoice,		(prev, next) => EnableReleaseNewVoice(true),		(prev, next) => EnableReleaseNewVoice(false));
			stateMachine.Register((int)State.ClosenessGrowUP,	UpdateClosenessGrowUP,		(prev, next) => EnableClosenessGrowUP(true),		(prev, next) => EnableClosenessGrowUP(false));
			// Exit has no enter or exit callback, and its update only sets IsDone.
			stateMachine.Register((int)State.Exit,				(() => { IsDone = true; }),	null,							null);

			// Both icons are looked up as sprites in the common puzzle texture: one for the card's
			// skill attribute and one for its skill.
			controllerLvup.SetSpriteIconScoreAttribute(SingletonBehaviour<MenuResourceManager>.Instance.GetSpriteFromCommonPuzzleTexture(MasterUtil.GetSkillAttributeIconFileName(userCard)));
			controllerLvup.SetSpriteIconSkill(SingletonBehaviour<MenuResourceManager>.Instance.GetSpriteFromCommonPuzzleTexture(MasterUtil.GetSkillSpriteName(MasterUtil.GetSkillFromCard(userCard), LimitType.POKECOUNT)));

			// 最初の演出へ
			stateMachine.SetNext((int)State.First);
		}


		/**
		 * 育成演出を終了をします.
		 */
		public override System.Collections.IEnumerator EndScene()
		{
			// Hides every controller, then calls Destroy on the level-up controller before handing
			// over to the base EndScene enumerator.
			controllerBG.Enable(false);
			controllerYajirusi.Enable(false);
			controllerEffectArea.Enable(false);
			controllerStrengthening.Enable(false);
			controllerTap.Enable(false);
			controllerLvup.Enable(false);
			controllerStrengtheningText.Enable(false);
			controllerLimitbreakingText.Enable(false);
			controllerLimitbreakGroup.Enable(false);
			controllerClosenessText.Enable(false);
			controllerClosenessGroup.Enable(false);
			controllerCardopenText.Enable(false);
			controllerBonusGroup.Enable(false);
			controllerBonusText.Enable(false);
			controllerVoiceText.Enable(false);
			controllerVoiceGroup.Enable(false);
			controllerLvup.Destroy();

			return base.EndScene();
		}


		/**
		 * 初期化をします.
		 */
		void Awake()
		{
			// Registers this object as the manager that Instance returns.
			instance		= this;
		}


		/**
		 * 破棄時の処理をします.
		 */
		void OnDestroy()
		{
			// Resets Instance to null when this object is destroyed.
			instance		= null;
		}


		/**
		 * 更新をします.
		 */
		private void Update()
		{
			// The tap flag is rebuilt every frame before the state machine runs, so a phase update
			// sees a tap only on the frame it happened.
			IsTriggerTap	= false;
			// Button 0 is the primary mouse button; in auto mode, every frame counts as a tap.
			if (Input.GetMouseButtonDown(0) || IsAuto())
			{
				IsTriggerTap	= true;
			}

			if (stateMachine != null)
			{
				// Advances the state machine, which calls the update method registered for the
				// current phase.
				stateMachine.Update();
			}
		}


		/**
		 * このフレームでタップされたか
		 */
		private bool IsTap()
		{
			// Phase updates read taps through this method rather than the input API, so auto mode
			// and real taps take the same branches.
			return IsTriggerTap;
		}


		/**
		 * サマライズデータを展開します.
		 */
		void SummarizeResult()
		{
			// Without a result nothing is filled in, and the summary keeps its default zeros and
			// empty lists.
			if (enhancementResult == null)
			{
				return;
			}

			// Both master lookups use the card after training, so the max level, score and passive
			// descriptions below are post-training values.
			Quanonia.Card				masterCard			= MasterUtil.GetCardMaster(userCard);
			Quanonia.CardProperty		masterCardProperty	= MasterUtil.GetCardProperty(userCard);

			// 限界
			summarizeData.levelMax					= MasterUtil.GetCardMaxLevel(userCard, masterCard);
			// Worked example: a current max level of 60 and a card_max_level gain of 10 give a
			// levelMaxPre of 50. The rank follows the same rule of current value minus gain.
			summarizeData.levelMaxPre				= summarizeData.levelMax      - enhancementResult.card_max_level;
			summarizeData.limitbreakRankPre			= userCard.limitbreak_rank     - enhancementResult.limitbreak_rank;
			summarizeData.limitbreakRank			= userCard.limitbreak_rank;

			// 限界突破

			summarizeData.isSkipPhaseLimitbreak		= enhancementResult.card_max_level == 0;
			// The limit break phase is skipped only when the max level did not rise. The result's
			// dear_point covers both limit break and new voices, so the voice share is removed
			// here and shown later in the closeness phase. Example: a member dear point of 500,
			// dear_point 30 and new_voice_dear_point 10 give 490 (+20) here and 500 (+10) later.
			summarizeData.dearpointLimitbreakDelta	= enhancementResult.dear_point - enhancementResult.new_voice_dear_point;
			summarizeData.dearpointLimitbreak		= userMember.dearpoint - enhancementResult.new_voice_dear_point;

			// Lv
			summarizeData.level						= userCard.level;
			// Level, EXP, score and skill values follow the same rule: the current card value
			// minus the reported gain gives the before value.
			summarizeData.levelPre					= summarizeData.level		 - enhancementResult.card_level;

			// Exp
			summarizeData.experience				= userCard.exp;
			summarizeData.experiencePre				= summarizeData.experience	 - enhancementResult.card_exp;
			summarizeData.experienceDelta			= enhancementResult.card_exp;

			// Splits the real EXP gain into base, VIP and campaign slices in that order, each
			// clipped to what is left. Example: card_exp 150 with base 100, VIP 80 and campaign 50
			// gives slices of 100 and 50. Campaign is still listed as a type but gets no slice.
			long totalExp	= enhancementResult.card_exp;
			summarizeData.experienceBonus.Add(new StrengtheningSceneManager.ExpBonusNode(string.Empty, Math.Min(enhancementResult.card_exp_base, totalExp)));
			// Clamped at 0, so a base amount larger than the gain leaves nothing for the bonuses
			// instead of a negative remainder.
			totalExp	= Math.Max(totalExp - enhancementResult.card_exp_base, 0);

			summarizeData.isExperienceBonusVip		= enhancementResult.card_exp_vip > 0;
			// The type is recorded whenever the bonus is positive, even when the base slice has
			// already used up the whole gain.
			if (enhancementResult.card_exp_vip > 0)
			{
				summarizeData.experienceBounsTypeList.Add(ExpBonusType.Vip);
				if (totalExp > 0)
				{
					summarizeData.experienceBonus.Add(new StrengtheningSceneManager.ExpBonusNode("vip", Math.Min(enhancementResult.card_exp_vip, totalExp)));
					totalExp	= Math.Max(totalExp - enhancementResult.card_exp_vip, 0);
				}
			}
			// Uses the same pattern as VIP and takes only what the base and VIP slices left over.
			summarizeData.isExperienceBonusCampaign	= enhancementResult.card_exp_campaign > 0;
			if (enhancementResult.card_exp_campaign > 0)
			{
				summarizeData.experienceBounsTypeList.Add(ExpBonusType.Campaign);
				if (totalExp > 0)
				{
					summarizeData.experienceBonus.Add(new StrengtheningSceneManager.ExpBonusNode("campaign", Math.Min(enhancementResult.card_exp_campaign, totalExp)));
					totalExp	= Math.Max(totalExp - enhancementResult.card_exp_campaign, 0);
				}
			}

			// Score
			summarizeData.scoreAttribute			= MasterUtil.GetScoreFromParams(masterCard, userCard.level);
			// The score is computed from master parameters at the card's current level, so the
			// before value is derived by subtracting the reported score gain.
			summarizeData.scoreAttributePre			= summarizeData.scoreAttribute - enhancementResult.score;
			summarizeData.scoreAttributeDelta		= enhancementResult.score;

			// スキル
			summarizeData.isHaveSkill				= masterCardProperty.active_skill_id != 0;
			// A card property with active_skill_id 0 has no skill. In that case its skill fields
			// stay 0 and the skill bonus phase is skipped.
			if (summarizeData.isHaveSkill)
			{
				summarizeData.skillLevel				= userCard.active_skill_level;
				summarizeData.skillLevelPre				= summarizeData.skillLevel		 - enhancementResult.active_skill_level;
				summarizeData.skillLevelMax				= MasterUtil.GetSkillMaxLevel(userCard);
				summarizeData.skillExperience			= userCard.active_skill_exp;
				summarizeData.skillExperiencePre		= summarizeData.skillExperience	 - enhancementResult.active_skill_exp;
				summarizeData.skillExperiecneDelta		= enhancementResult.active_skill_exp;
			}

			// 花摘み
			summarizeData.isSkipPhaseOpenPhoto		= enhancementResult.picture.Count == 0;
			// Each picture ID becomes a PhotoNode in result order, and Loading then loads its
			// texture.
			foreach ( long pictureID in enhancementResult.picture )
			{
				summarizeData.openPhoto.Add( new StrengtheningSceneManager.PhotoNode(pictureID) );
			}

			// スキルボーナス
			summarizeData.isSkipPhaseOpenSkillBonus	=
					( !enhancementResult.passive_skill_1 && !enhancementResult.passive_skill_2 ) ||
					!summarizeData.isHaveSkill;
			// The phase is skipped when neither passive flag is set or when the card has no active
			// skill. In the second case no nodes are added, even if a flag is set.
			if ( summarizeData.isHaveSkill)
			{
				if ( enhancementResult.passive_skill_1 )
				{
					// The description for each slot is looked up from that slot's skill and growth
					// IDs at the card's current level, so the text matches the card after
					// training.
					Quanonia.PassiveSkill passiveSkill1	= MasterUtil.GetCardPassiveSkill(masterCardProperty.passive_skill_id_no1, masterCardProperty.passive_skill_growth_id_no1, userCard.level);
					summarizeData.SkillBonusList.Add( new StrengtheningSceneManager.SkillBonusNode( 1, passiveSkill1.description ) );
				}

				if ( enhancementResult.passive_skill_2 )
				{
					Quanonia.PassiveSkill passiveSkill2	= MasterUtil.GetCardPassiveSkill(masterCardProperty.passive_skill_id_no2, masterCardProperty.passive_skill_growth_id_no2, userCard.level);
					summarizeData.SkillBonusList.Add( new StrengtheningSceneManager.SkillBonusNode( 2, passiveSkill2.description ) );
				}
			}

			// ボイス
			summarizeData.isSkipPhaseOpenVoice		= enhancementResult.voice.Count == 0;

			// 解放ボイスリストを作成
			if ( !summarizeData.isSkipPhaseOpenVoice )
			{
				// Each voice number from the result picks one of the five interlude voice slots of
				// the master card. Numbers outside 1 to 5, and slots holding "0", add nothing.
				foreach ( long voiceNo in enhancementResult.voice )
				{
					string	voiceID	= "";
					if ( 1 <= voiceNo && voiceNo <= 5 )
					{
						// Subtracting 1 maps voice numbers 1 to 5 onto cases 0 to 4.
						switch ( voiceNo - 1 )
						{
							case 0:
								if ( masterCard.interlude_voice_no1 != "0" )	voiceID	= masterCard.interlude_voice_no1;
								break;
							case 1:
								if ( masterCard.interlude_voice_no2 != "0" )	voiceID	= masterCard.interlude_voice_no2;
								break;
							case 2:
								if ( masterCard.interlude_voice_no3 != "0" )	voiceID	= masterCard.interlude_voice_no3;
								break;
							case 3:
								if ( masterCard.interlude_voice_no4 != "0" )	voiceID	= masterCard.interlude_voice_no4;
								break;
							case 4:
								if ( masterCard.interlude_voice_no5 != "0" )	voiceID	= masterCard.interlude_voice_no5;
								break;
						}
					}

					if ( !String.IsNullOrEmpty(voiceID) )
					{
						summarizeData.openVoice.Add(voiceID);
					}
				}

				// 全未解放ボイスリストを作成
				summarizeData.notOpenVoiceNum	= 0;

				// Counts the slots defined on the master card that are either still locked on the
				// card or unlocked by this result, and lists by ID only the ones still locked.
				// Example: slots 1 to 3 defined, slot 1 unlocked earlier, slot 2 unlocked now with
				// its flag already 1, and slot 3 locked give notOpenVoiceNum 2, with only slot 3's
				// ID in notOpenVoice.
				if(masterCard.interlude_voice_no1 != "0")
				{
					// カード閲覧とまだ開放されていない かつ 今回の育成結果で開放されていない
					if (userCard.interlude_voice1 == 0 || enhancementResult.voice.Contains(1))
					{
						if (userCard.interlude_voice1 == 0)
						{
							summarizeData.notOpenVoice.Add(masterCard.interlude_voice_no1);
						}
						++summarizeData.notOpenVoiceNum;
					}
				}

				// Slots 2 to 5 repeat the same test, each with its own card flag and voice number.
				if(masterCard.interlude_voice_no2 != "0")
				{
					// カード閲覧とまだ開放されていない かつ 今回の育成結果で開放されていない
					if (userCard.interlude_voice2 == 0 || enhancementResult.voice.Contains(2))
					{
						if (userCard.interlude_voice2 == 0)
						{
							summarizeData.notOpenVoice.Add(masterCard.interlude_voice_no2);
						}
						++summarizeData.notOpenVoiceNum;
					}
				}

				if(masterCard.interlude_voice_no3 != "0")
				{
					// カード閲覧とまだ開放されていない かつ 今回の育成結果で開放されていない
					if (userCard.interlude_voice3 == 0 || enhancementResult.voice.Contains(3))
					{
						if (userCard.interlude_voice3 == 0)
						{
							summarizeData.notOpenVoice.Add(masterCard.interlude_voice_no3);
						}
						++summarizeData.notOpenVoiceNum;
					}
				}

				if(masterCard.interlude_voice_no4 != "0")
				{
					// カード閲覧とまだ開放されていない かつ 今回の育成結果で開放されていない
					if (userCard.interlude_voice4 == 0 || enhancementResult.voice.Contains(4))
					{
						if (userCard.interlude_voice4 == 0)
						{
							summarizeData.notOpenVoice.Add(masterCard.interlude_voice_no4);
						}
						++summarizeData.notOpenVoiceNum;
					}
				}

				if(masterCard.interlude_voice_no5 != "0")
				{
					// カード閲覧とまだ開放されていない かつ 今回の育成結果で開放されていない
					if (userCard.interlude_voice5 == 0 || enhancementResult.voice.Contains(5))
					{
						if (userCard.interlude_voice5 == 0)
						{
							summarizeData.notOpenVoice.Add(masterCard.interlude_voice_no5);
						}
						++summarizeData.notOpenVoiceNum;
					}
				}
			}

			// 親密度
			summarizeData.isSkipPhaseDearpoint		= enhancementResult.new_voice_dear_point == 0;
			// The closeness phase is skipped when no dear point came from voices. Its shown value
			// rebuilds the member's current dear point from the limit break value.
			summarizeData.dearpointNewVoice			= summarizeData.dearpointLimitbreak + enhancementResult.new_voice_dear_point;
			summarizeData.dearpointNewVoiceDelta	= enhancementResult.new_voice_dear_point;
		}


		/**
		 * サマライズデータをデバッグ用に出力します.
		 */
		void DumpSummarizeData()
		{
			// Writes every summary field to the Unity log, one line per value, so the derived
			// before and after numbers can be checked.
			Action<string, string> dumpLog = delegate( string prefix, string log )
			{
				// The format {0,10} right-aligns the label in a ten-character column after the
				// [SD] marker.
				Debug.Log("[SD]" + string.Format("{0,10}", prefix)  + ":" + log);
			};

			dumpLog("Lv",			summarizeData.levelPre.ToString()      + " -> " + summarizeData.level.ToString());
			dumpLog("MaxLv",		summarizeData.levelMaxPre.ToString()   + " -> " + summarizeData.levelMax.ToString());
			dumpLog("LimitBrk:",	summarizeData.limitbreakRankPre.ToString()   + " -> " + summarizeData.limitbreakRank.ToString());
			dumpLog("Exp",			summarizeData.experiencePre.ToString() + " -> " + summarizeData.experience.ToString());
			foreach ( ExpBonusNode node in summarizeData.experienceBonus )
			{
				dumpLog("ExpBonus",	node.bonusName + "( " + node.experience.ToString() + " )");
			}
			dumpLog("DearLB",		summarizeData.dearpointLimitbreak.ToString()  + " ( +" + summarizeData.dearpointLimitbreakDelta.ToString()  + " )");
			dumpLog("DearNV",		summarizeData.dearpointNewVoice.ToString()    + " ( +" + summarizeData.dearpointNewVoiceDelta.ToString()    + " )");
			dumpLog("Score",		summarizeData.scoreAttributePre.ToString()    + " -> " + summarizeData.scoreAttribute.ToString());
			dumpLog("SkillLv",		summarizeData.skillLevelPre.ToString()        + " -> " + summarizeData.skillLevel.ToString());
			dumpLog("SkillMaxLv",	summarizeData.skillLevelMax.ToString());
			dumpLog("SkillExp",		summarizeData.skillExperiencePre.ToString()   + " -> " + summarizeData.skillExperience.ToString());
			// Shows the number of unlocked voices against notOpenVoiceNum.
			dumpLog("VoiceOpen",	summarizeData.openVoice.Count.ToString() + " / " + summarizeData.notOpenVoiceNum.ToString());
			foreach ( string voiceId in summarizeData.openVoice )
			{
				dumpLog("OpenVoice:", voiceId);
			}
			foreach ( string voiceId in summarizeData.notOpenVoice )
			{
				dumpLog("NotOpenVoice:", voiceId);
			}
		}


		/**
		 * 「先へ進む」アニメーションに切り替えます.
		 * 多くのフェーズで影の部分で引っかかるからここに切り出しました(2014/11/26修正)
		 */
		private bool ChangeStrengtheningTapAnimation()
		{
			// Shows the tap prompt once per phase. The first call while the prompt is hidden
			// enables it, starts its animation and returns true; later calls return false and
			// leave it running. Phase updates can therefore call this every frame, and each exit
			// callback hides the prompt so the next phase can show it again.
			bool	isResult	= false;

			if ( !controllerTap.IsEnable() )
			{
				controllerTap.Enable(true);
				controllerTap.PlayAnimation(TapAnimationName);
				isResult	= true;
			}

			return isResult;
		}


		/**
		 * 初回フェーズの状態処理です.
		 */
		private void EnableFirst( bool isEnable )
		{
			// Entering plays the opening loop from its start and plays the shared sound created in
			// StartScene.
			if (isEnable)
			{
				controllerStrengthening.PlayAnimation(BaseEntryAnimationNameFirst, 0.0f, 0.0f );
				controllerStrengthening.Enable( isEnable );

				// SE
				Singleton<Cri.Sound>.Instance.Play( se0013, false );
			}
			else
			{
				// 矢印の画像が動かなくなるので止める
				controllerStrengthening.PlayAnimation(BaseEntryAnimationNameDefault, 0.0f, 0.1f );
				// Hiding the prompt lets the next phase's call to ChangeStrengtheningTapAnimation
				// show it afresh.
				controllerTap.Enable(false);
			}
		}


		/**
		 * 初回フェーズの状態処理です.
		 */
		private void UpdateFirst()
		{
			// The opening phase ignores taps and advances only when the card controller reports
			// that its animation has ended.
			if ( controllerStrengthening.IsEnd() )
			{
				stateMachine.SetNext((int)State.Limitbreak);
			}
		}


		/**
		 * 限界突破フェーズの状態処理です.
		 */
		private void EnableLimitbreak( bool isEnable )
		{
			// 限界突破パートを端折る必要がある時
			if (summarizeData.isSkipPhaseLimitbreak)
			{
				// Runs on both enter and exit and shows nothing when skipping; the jump is
				// requested only while the state machine still reports Limitbreak as its state.
				if (stateMachine.StateID == (int)State.Limitbreak)
				{
					stateMachine.SetNext((int)State.CompleteTraining);
				}
				return;
			}

			// The same flag shows this phase's controllers on enter and hides them on exit.
			controllerStrengthening.Enable(isEnable);
			controllerLimitbreakingText.Enable(isEnable);
			controllerLimitbreakGroup.Enable(isEnable);
			IsPlaySE	= false;

			if (isEnable)
			{
				// The card, text and group entry animations start together, and the tap branch in
				// UpdateLimitbreak replaces all three.
				controllerStrengthening.PlayAnimation(BaseEntryAnimationNameDefault, 0.0f, 0.0f );
				controllerLimitbreakingText.PlayAnimation(LimitbreakTextEntryAnimationName);
				controllerLimitbreakGroup.PlayAnimation(LimitbreakGroupEntryAnimationName);

				// The group receives the max level and rank before and after, plus the limit break
				// dear point with its gain, all taken from the summary.
				controllerLimitbreakGroup.SetMaxLevel( summarizeData.levelMaxPre, summarizeData.limitbreakRankPre, summarizeData.levelMax, summarizeData.limitbreakRank );
				controllerLimitbreakGroup.SetDearpoint( summarizeData.dearpointLimitbreak, summarizeData.dearpointLimitbreakDelta );
			}
			else
			{
				controllerTap.Enable(false);
			}
		}


		/**
		 * 限界突破フェーズの状態処理です.
		 */
		private void UpdateLimitbreak()
		{
			// 限界突破パートを端折ったら飛ばす
			if (summarizeData.isSkipPhaseLimitbreak) return;


			// EffectAreaのアニメーション制御
			if(controllerEffectArea.IsEnable() == false && controllerLimitbreakingText.GetPlayTime() >= 0.5f)
			{
				// The effect area is turned on once, after the text animation's play time reaches
				// 0.5, and it stays on until CompleteTraining exits.
				controllerEffectArea.Enable(true);
			}


			// 操作待ち処理です
			// 「先へ進む」アニメーション制御が面倒なので、ここだけステートマシンをバイパスさせました( 2014/11/26 )
			if ( controllerLimitbreakingText.GetCurrrentAnimationName() != LimitbreakTextEntryAnimationName )
			{
				// (後6文字処理)
				ChangeStrengtheningTapAnimation();
			}

			// Two taps drive this phase: a tap during the entry animation switches the card, text
			// and group to their tap animations, and a later tap moves on. The prompt above
			// appears once the text has left its entry animation.
			if ( IsTap() )
			{
				if ( controllerLimitbreakingText.GetCurrrentAnimationName() == LimitbreakTextEntryAnimationName )
				{
					// In auto mode this tap does nothing, so the phase waits until the text
					// controller leaves its entry animation by itself.
					if ( !IsAuto() )
					{
						// (後5文字目以降)動作モードによってさばく
						controllerStrengthening.PlayAnimation( BaseTapAnimationName, 0.0f, 0.1f );
						controllerLimitbreakingText.PlayAnimation( LimitbreakTextTapAnimationName );
						controllerLimitbreakGroup.PlayAnimation( LimitbreakGroupTapAnimationName );

						// The tap sound plays on the tap that finishes the animations, unless
						// IsPlaySE has been set.
						if ( !IsPlaySE )
						{
							Singleton<Cri.Sound>.Instance.PlaySE( 68 );
						}
					}
				}
				else
				{
					// (テキスト演出終了後1文字目)
					stateMachine.SetNext( (int)State.CompleteTraining );
				}
			}
		}


		/**
		 * 育成完了フェーズの状態処理です.
		 */
		private void EnableCompleteTraining( bool isEnable )
		{
			// This phase has no skip flag, so its controllers are shown on every enter.
			controllerStrengthening.Enable(isEnable);
			controllerStrengtheningText.Enable(isEnable);
			controllerLvup.Enable(isEnable);
			IsPlaySE	= false;

			if (isEnable)
			{
				controllerStrengthening.PlayAnimation(BaseEntryAnimationNameLvup, 0.0f, 0.0f );
				controllerStrengtheningText.PlayAnimation(LvupTextStartAnimationName);
				controllerLvup.PlayAnimation(LvupEntryAnimationName);

				// 育成完了演出
				directionData.lvupIsDelayEffect	= false;
				// Resets the delayed-effect timer for this entry; UpdateCompleteTraining arms it
				// when the level-up count finishes.
				directionData.lvupEffectWatiTime	= 0.0f;
			}
			else
			{
				// Leaving hides the arrow, the effect area, the strengthening background and the
				// tap prompt. Of these, later phases turn back on only the effect area.
				controllerYajirusi.Enable(false);
				controllerEffectArea.Enable(false);
				controllerBG.EnableStrengtheningBG(false);
				controllerTap.Enable(false);
			}
		}


		/**
		 * 育成完了フェーズの状態処理です.
		 */
		private void UpdateCompleteTraining()
		{
			// Uses the same 0.5 play-time rule as the limit break phase, timed here by the
			// level-up text.
			if(controllerEffectArea.IsEnable() == false && controllerStrengtheningText.GetPlayTime() >= 0.5f)
			{
				controllerEffectArea.Enable(true);
			}


			// Lvupへのエフェクト追加
			if (directionData.lvupIsDelayEffect)
			{
				// Adds frame time while the effect is armed. Once the total reaches the text
				// controller's delay and the effect is still off, the effect is turned on and the
				// timer is disarmed.
				directionData.lvupEffectWatiTime	+= UnityEngine.Time.deltaTime;
				if (
						!controllerStrengtheningText.IsEnableEffect() &&
						directionData.lvupEffectWatiTime	>= controllerStrengtheningText.GetDelaySecondsEffect()
					)
				{
					controllerStrengtheningText.EnableEffect(true);
					directionData.lvupIsDelayEffect		= false;
				}
			}


			// Lvup
			if ( controllerLvup.IsEndLvup() )
			{
				// (6文字目)
				bool	isChange	= ChangeStrengtheningTapAnimation();
				// isChange is true only on the frame the prompt appears. If the text has not yet
				// switched to its tap animation, so no tap has happened, the arrow is shown and
				// the text effect is armed to start after the delay. The tap branch below shows
				// both at once.
				if ( isChange && controllerStrengtheningText.GetCurrrentAnimationName() != LvupTextTapAnimationName )
				{
					controllerYajirusi.Enable(true);
					controllerYajirusi.PlayAnimation(YajirusiEntryAnimationName);
					directionData.lvupIsDelayEffect		= true;
				}
			}


			// 操作待ち処理です
			if ( IsTap() )
			{
				// The first tap skips the level-up count to its end, shows the arrow and the text
				// effect at once and switches the animations. A tap after the text has reached its
				// tap animation moves on to the photo phase.
				if ( controllerStrengtheningText.GetCurrrentAnimationName() != LvupTextTapAnimationName )
				{
					// (12文字目以降)動作モードによってさばく
					if ( !IsAuto() )
					{
						controllerLvup.PlayAnimation( LvupTapAnimationName );
						// 矢印は出す
						controllerYajirusi.Enable(true);
						controllerYajirusi.PlayAnimation(YajirusiEntryAnimationName);
						controllerLvup.SkipLvup();
						controllerStrengthening.PlayAnimation( BaseTapAnimationNameLvup, 0.0f, 0.1f );
						controllerStrengtheningText.PlayAnimation( LvupTextTapAnimationName );

						controllerStrengtheningText.EnableEffect(true);


						if ( !IsPlaySE )
						{
							Singleton<Cri.Sound>.Instance.PlaySE( 68 );
						}
					}
				}
				else
				{
					// (テキスト演出の終了に伴うアニメーションが終わるまでスルー)
					stateMachine.SetNext( (int)State.ReleaseNewPhoto );
				}
			}
		}


		/**
		 * 新規写真解放フェーズの状態処理です.
		 */
		private void EnableNewPhoto( bool isEnable )
		{
			// 写真が解放されていないときは次のステートに飛ぶ
			if ( summarizeData.isSkipPhaseOpenPhoto )
			{
				// Uses the same skip rule as the limit break phase and leads to the passive skill
				// phase.
				if ( stateMachine.StateID == (int)State.ReleaseNewPhoto )
				{
					stateMachine.SetNext((int)State.ReleasePassiveSkill);
				}
				return;
			}

			// 背景切り替え
			controllerBG.EnableLimitbreakBG(true);

			// The limit break background above is turned on for both enter and exit. The base
			// texture is also reapplied on every enter and exit, while the photo goes in
			// separately through SetChangeCardTexture.
			controllerStrengthening.Enable(isEnable);
			controllerCardopenText.Enable(isEnable);
			controllerStrengthening.SetCardTexture(textureBaseCard);
			IsPlaySE	= false;

			if ( isEnable )
			{
				controllerStrengthening.PlayAnimation( BaseEntryCardChangeAnimationName, 0.0f, 0.0f );
				controllerCardopenText.PlayAnimation(CardOpenStartAnimationName);

				// Takes the next photo and advances the counter, so each pass through this phase
				// shows one photo and the counter never goes past openPhoto.Count. If a photo's
				// load has not finished, the change texture is left unchanged.
				Texture2D texture	= summarizeData.openPhoto[(int)directionData.photoPhasePlayNum++].texture;
				if ( texture != null )
				{
					controllerStrengthening.SetChangeCardTexture(texture);
				}
			}
			else
			{
				controllerEffectArea.Enable(false);
				controllerTap.Enable(false);
			}
		}


		/**
		 * 新規写真解放フェーズの状態処理です.
		 */
		private void UpdateNewPhoto()
		{
			// 写真が解放されていないときは飛ばす
			if ( summarizeData.isSkipPhaseOpenPhoto ) return;


			// EffectAreaのアニメーション制御
			if(controllerEffectArea.IsEnable() == false && controllerCardopenText.GetPlayTime() >= 0.5f)
			{
				controllerEffectArea.Enable(true);
			}


			// アニメーション制御
			if(controllerCardopenText.GetCurrrentAnimationName() == CardOpenTapAnimationName)
			{
				// The tap prompt appears only after the text has switched to its tap animation.
				ChangeStrengtheningTapAnimation();
			}


			// 操作待ち処理です
			if ( IsTap() )
			{
				if ( controllerCardopenText.GetCurrrentAnimationName() != CardOpenTapAnimationName )
				{
					// (6文字目 or 6文字目以降)動作モードによってさばく
					if ( !IsAuto() )
					{
						controllerStrengthening.PlayAnimation( BaseTapCardChangeAnimationName, 0.0f, 0.0f );
						controllerCardopenText.PlayAnimation( CardOpenTapAnimationName );

						if ( !IsPlaySE )
						{
							Singleton<Cri.Sound>.Instance.PlaySE( 68 );
						}
					}
				}
				else
				{
					// (演出終了後)
					int		nStateMoveTo	= (int)State.ReleasePassiveSkill;
					// Example: with two photos, the first pass shows photo 0 and leaves the
					// counter at 1, so this re-enters ReleaseNewPhoto to show photo 1. After that
					// pass the counter equals the count, and the flow moves on.
					if ( directionData.photoPhasePlayNum < summarizeData.openPhoto.Count )
					{
						nStateMoveTo	= (int)State.ReleaseNewPhoto;
					}
					stateMachine.SetNext( nStateMoveTo );

					// The card change view is turned off once the next state has been requested.
					controllerStrengthening.EnableChangeCard(false);
				}
			}
		}


		/**
		 * スキル解放フェーズの状態処理です.
		 */
		private void EnableReleasePassiveSkill( bool isEnable )
		{
			// パッシブスキルを開放してない場合は飛ばす
			if ( summarizeData.isSkipPhaseOpenSkillBonus )
			{
				// Skips to the voice phase when there is no skill bonus to show.
				if ( stateMachine.StateID == (int)State.ReleasePassiveSkill )
				{
					stateMachine.SetNext((int)State.ReleaseNewVoice);
				}
				return;
			}

			// 背景切り替え
			controllerBG.EnableLimitbreakBG(true);

			controllerStrengthening.Enable(isEnable);
			controllerBonusGroup.Enable(isEnable);
			controllerBonusText.Enable(isEnable);
			IsPlaySE	= false;

			if ( isEnable )
			{
				controllerStrengthening.PlayAnimation( BaseEntryAnimationNameDefault, 0.0f, 0.0f);
				controllerBonusGroup.PlayAnimation( BonusGroupEntryAnimationName );
				controllerBonusText.PlayAnimation(BonusTextStartAnimationName);

				// Shows the first skill bonus; UpdateReleasePassiveSkill shows the later ones
				// without leaving this phase.
				SetPassiveSkillInfomation();
			}
			else
			{
				controllerEffectArea.Enable(true);
				controllerTap.Enable(false);
			}
		}


		/**
		 * スキル解放フェーズの状態処理です.
		 */
		private void UpdateReleasePassiveSkill()
		{
			// パッシブスキルを開放してない場合は飛ばす
			if (summarizeData.isSkipPhaseOpenSkillBonus) return;


			// EffectAreaのアニメーション制御
			if(controllerEffectArea.IsEnable() == false && controllerBonusText.GetPlayTime() >= 0.5f)
			{
				controllerEffectArea.Enable(true);
			}


			// アニメーション制御
			if(controllerBonusText.GetCurrrentAnimationName() == BonusTextTapAnimationName)
			{
				ChangeStrengtheningTapAnimation();
			}


			// 操作待ち処理です
			if ( IsTap() )
			{
				if ( controllerBonusText.GetCurrrentAnimationName() != BonusTextTapAnimationName )
				{
					// (6文字目 or 6文字目以降)動作モードによってさばく
					if ( !IsAuto() )
					{
						controllerStrengthening.PlayAnimation( BaseTapAnimationName, 0.0f, 0.0f );
						controllerBonusGroup.PlayAnimation( BonusGroupTapAnimationName );
						controllerBonusText.PlayAnimation( BonusTextTapAnimationName );

						if ( !IsPlaySE )
						{
							Singleton<Cri.Sound>.Instance.PlaySE( 68 );
						}
					}
				}
				else
				{
					// IndexがList最大で更新されるので、枚数を調べて有効な枚数以上で処理を飛ばす
					if ( summarizeData.SkillBonusList.Count == 0 ||
						 directionData.bonusSkillPhasePlayNum >= summarizeData.SkillBonusList.Count )
					{
						// Moves on once every bonus has been shown; the Count check also covers an
						// empty list.
						stateMachine.SetNext( (int)State.ReleaseNewVoice );
					}
					else
					{
						// Replays this phase for the next bonus without a state change: the prompt
						// is hidden, the entry animations restart and SetPassiveSkillInfomation
						// advances the counter. Example: two bonuses give two rounds of
						// tap-to-finish and tap-to-continue before the voice phase starts.
						controllerTap.Enable(false);
						controllerStrengthening.PlayAnimation( BaseEntryAnimationNameDefault, 0.0f, 0.0f);
						controllerBonusGroup.PlayAnimation( BonusGroupEntryAnimationName );
						controllerBonusText.PlayAnimation(BonusTextStartAnimationName);

						SetPassiveSkillInfomation();
					}
				}
			}
		}


		/**
		 * パッシブスキル情報を追加します.
		 */
		private void SetPassiveSkillInfomation()
		{
			// Reads the node at bonusSkillPhasePlayNum and then increments the counter. The
			// counter must be below SkillBonusList.Count; the skip flag checked on enter and the
			// count check in UpdateReleasePassiveSkill keep it there.
			StrengtheningSceneManager.SkillBonusNode		skillBonusNode	= summarizeData.SkillBonusList[ (int)directionData.bonusSkillPhasePlayNum++ ];
			// The group shows the slot number together with its description.
			controllerBonusGroup.SetTextDescription( skillBonusNode.index, skillBonusNode.description );
		}


		/**
		 * 新規親密度システム解放フェーズの状態処理です.
		 */
		private void EnableReleaseNewVoice( bool isEnable )
		{
			// Skipped when the result unlocked no voices, going on to the closeness phase.
			if ( summarizeData.isSkipPhaseOpenVoice )
			{
				if ( stateMachine.StateID == (int)State.ReleaseNewVoice )
				{
					stateMachine.SetNext((int)State.ClosenessGrowUP);
				}
				return;
			}

			// 背景切り替え
			controllerBG.EnableLimitbreakBG(true);

			controllerStrengthening.Enable(isEnable);
			controllerVoiceText.Enable(isEnable);
			controllerVoiceGroup.Enable(isEnable);
			IsPlaySE	= false;

			if (isEnable)
			{
				controllerStrengthening.PlayAnimation( BaseEntryAnimationNameDefault, 0.0f, 0.0f);
				controllerVoiceText.PlayAnimation(VoiceTextStartAnimationName);
				controllerVoiceGroup.PlayAnimation(VocieGroupEntryAnimationName);

				// ポーズのためのアニメーション終了時間を計算
				directionData.voiceAnimationEndTime	= controllerVoiceGroup.GetAnimeEndTimeSecondsEveryOpenVoiceNum(summarizeData.openVoice.Count);
				// The group controller supplies the time at which the full reveal pauses for this
				// many voices, and UpdateReleaseNewVoice switches to the matching focus animation
				// at that point. Counts outside 1 to 5 leave voiceAnimationEndName at its previous
				// value.
				switch ( summarizeData.openVoice.Count )
				{
					case 1:
						directionData.voiceAnimationEndName	= VocieGroupTapAnimationName1;
						break;
					case 2:
						directionData.voiceAnimationEndName	= VocieGroupTapAnimationName2;
						break;
					case 3:
						directionData.voiceAnimationEndName	= VocieGroupTapAnimationName3;
						break;
					case 4:
						directionData.voiceAnimationEndName	= VocieGroupTapAnimationName4;
						break;
					case 5:
						directionData.voiceAnimationEndName	= VocieGroupTapAnimationName5;
						break;
				}
			}
			else
			{
				controllerEffectArea.Enable(false);
				controllerTap.Enable(false);
			}
		}


		/**
		 * 新規親密度システム解放フェーズの状態処理です.
		 */
		private void UpdateReleaseNewVoice()
		{
			if ( summarizeData.isSkipPhaseOpenVoice ) return;


			// EffectAreaのアニメーション制御
			if(controllerEffectArea.IsEnable() == false && controllerVoiceGroup.GetPlayTime() >= 0.5f)
			{
				controllerEffectArea.Enable(true);
			}


			// アニメーション制御
			if(controllerVoiceGroup.GetCurrrentAnimationName() != directionData.voiceAnimationEndName && controllerVoiceGroup.GetPlayTimeFromUnity() >= directionData.voiceAnimationEndTime)
			{
				// Once the group's playback time reaches the end time, the focus animation for the
				// unlocked count replaces the full reveal, and while it plays the tap prompt is
				// shown.
				controllerVoiceGroup.PlayAnimation(directionData.voiceAnimationEndName);
			}

			if(controllerVoiceGroup.GetCurrrentAnimationName() == directionData.voiceAnimationEndName)
			{
				ChangeStrengtheningTapAnimation();
			}


			// 操作待ち処理です
			if ( IsTap() )
			{
				// A tap before the focus animation jumps straight to it, along with the text and
				// card tap animations; a tap during the focus animation moves on.
				if ( controllerVoiceGroup.GetCurrrentAnimationName() != directionData.voiceAnimationEndName )
				{
					// (新規ボイス解放フェーズ終了時からのTAP)動作モードによってさばく
					if ( !IsAuto() )
					{
						controllerStrengthening.PlayAnimation( BaseTapAnimationName, 0.0f, 0.0f );
						controllerVoiceText.PlayAnimation( VoiceTextTapAnimationName );
						controllerVoiceGroup.PlayAnimation( directionData.voiceAnimationEndName );

						if ( !IsPlaySE )
						{
							Singleton<Cri.Sound>.Instance.PlaySE( 68 );
						}
					}
				}
				else
				{
					// (次フェーズ切り替え)
					stateMachine.SetNext( (int)State.ClosenessGrowUP );
				}
			}
		}


		/**
		 * 親密度上昇フェーズの状態処理です.
		 */
		private void EnableClosenessGrowUP( bool isEnable )
		{
			// 加算親密度がなければ飛ばす
			if ( summarizeData.isSkipPhaseDearpoint )
			{
				// Skipped when no dear point came from new voices, in which case the next state is
				// Exit.
				if ( stateMachine.StateID == (int)State.ClosenessGrowUP )
				{
					stateMachine.SetNext((int)State.Exit);
				}
				return;
			}

			// 背景切り替え
			controllerBG.EnableLimitbreakBG(true);

			controllerStrengthening.Enable(isEnable);
			controllerClosenessText.Enable(isEnable);
			controllerClosenessGroup.Enable(isEnable);
			IsPlaySE	= false;

			if (isEnable)
			{
				controllerStrengthening.PlayAnimation( BaseEntryAnimationNameDefault, 0.0f, 0.0f);
				controllerClosenessText.PlayAnimation(ClosenessTextStartAnimationName);
				controllerClosenessGroup.PlayAnimation(ClosenessGroupEntryAnimationName);
				// Shows the member's dear point after training, with the voice share as the gain.
				controllerClosenessGroup.SetDearpoint( summarizeData.dearpointNewVoice, summarizeData.dearpointNewVoiceDelta );
			}
			else
			{
				controllerEffectArea.Enable(false);
				controllerTap.Enable(false);
			}
		}


		/**
		 * 親密度上昇フェーズの状態処理です.
		 */
		private void UpdateClosenessGrowUP()
		{
			// 加算親密度がなければ飛ばす
			if ( summarizeData.isSkipPhaseDearpoint ) return;


			// EffectAreaのアニメーション制御
			if(controllerEffectArea.IsEnable() == false && controllerClosenessGroup.GetPlayTime() >= 0.5f)
			{
				// Here the effect area timing follows the group rather than the text.
				controllerEffectArea.Enable(true);
			}


			// The prompt appears once the text has switched to its tap animation.
			if(controllerClosenessText.GetCurrrentAnimationName() == ClosenessTextTapAnimationName)
			{
				ChangeStrengtheningTapAnimation();
			}


			// 操作待ち処理です
			if ( IsTap() )
			{
				// Uses the same two-tap pattern as the other phases; the second tap requests Exit,
				// whose update sets IsDone.
				if ( controllerClosenessText.GetCurrrentAnimationName() != ClosenessTextTapAnimationName )
				{
					// (6文字目 or 6文字目以降)動作モードによってさばく
					if ( !IsAuto() )
					{
						controllerStrengthening.PlayAnimation( BaseTapAnimationName, 0.0f, 0.0f );
						controllerClosenessText.PlayAnimation( ClosenessTextTapAnimationName );
						controllerClosenessGroup.PlayAnimation( ClosenessGroupTapAnimationName );

						if ( !IsPlaySE )
						{
							Singleton<Cri.Sound>.Instance.PlaySE( 68 );
						}
					}
				}
				else
				{
					// (演出終了後)
					stateMachine.SetNext( (int)State.Exit );
				}
			}
		}


		/**
		 * 自動操作をするかどうかを返します.
		 */
		private bool IsAuto()
		{
			// Auto mode exists only with a debug parameter; without one, this returns false.
			return debugParam != null ? debugParam.isAuto : false;
		}


		/**
		 * デバッグパラメーターをセットします.
		 */
		public void SetDebugParam( StrengtheningDebugParam param )
		{
			// Must be called before Loading so that Loading skips reading the service result, and
			// before MakeParamFromDebugParam, which does nothing while this is unset.
			debugParam	= param;
		}


		/**
		 * サマライズデータを展開します.
		 */
		public void MakeParamFromDebugParam()
		{
			// Builds a fresh EnhancementResult by applying the debug increments to the card and
			// recording each change. The deltas it records are the same gains that SummarizeResult
			// later subtracts from the card's after values.
			if (debugParam == null)
			{
				return;
			}

			// UserCard
			enhancementResult				= new Proto.EnhancementResult();
			// Later steps update the debug parameter's card object in place.
			userCard				= debugParam.card;
			// Unlike the normal path, which uses the resource shown before training, this uses the
			// card's current resource.
			baseResourceIndex		= (CardResourceIndex)userCard.resource_idx;
			Quanonia.Card			masterCardData	= MasterUtil.GetCardMaster(userCard);
			userMember				= UserService.GetMember(masterCardData.member_id);

			// マスターから追加で取れる情報 (加算前のステータス)
			Quanonia.CardProperty		cardProperty		= MasterUtil.GetCardProperty(userCard);
			// Before values are captured first, because the card fields are overwritten below.
			long							beforeSkillExp		= userCard.active_skill_exp;
			long							beforeSkillLevel	= userCard.active_skill_level;
			long							beforeExp			= userCard.exp;
			long							beforeLevel			= userCard.level;
			long							beforedMaxLevel		= MasterUtil.GetCardMaxLevel(userCard, masterCardData);
			long							beforeRank			= userCard.limitbreak_rank;
			long							beforeScore			= MasterUtil.GetScoreFromUserCard(userCard);
			// A passive slot with growth ID 0 is treated as absent and left null, so it can never
			// be flagged as unlocked.
			Quanonia.PassiveSkill		beforePassive1		= cardProperty.passive_skill_growth_id_no1 != 0 ? MasterUtil.GetCardPassiveSkill(cardProperty.passive_skill_id_no1, cardProperty.passive_skill_growth_id_no1, userCard.level) : null;
			Quanonia.PassiveSkill		beforePassive2		= cardProperty.passive_skill_growth_id_no2 != 0 ? MasterUtil.GetCardPassiveSkill(cardProperty.passive_skill_id_no2, cardProperty.passive_skill_growth_id_no2, userCard.level) : null;

			// -----

			// 前提としてランク4でカンストする補正を掛ける。
			userCard.limitbreak_rank	= Math.Min(userCard.limitbreak_rank + debugParam.addLimitbreakRank, 4);

			// 限界突破
			enhancementResult.limitbreak_rank	= userCard.limitbreak_rank - beforeRank;

			// Max limitbreak
			long							result_maxLevel			= MasterUtil.GetCardMaxLevel(userCard, masterCardData);
			// Max level after the rank change minus the max level before it; a value of 0 makes
			// SummarizeResult skip the limit break phase.
			enhancementResult.card_max_level	= result_maxLevel - beforedMaxLevel;

			// Lv と Exp
			enhancementResult.card_exp_base	= debugParam.addExp;
			enhancementResult.card_exp_vip	= debugParam.addExpVip;
			enhancementResult.card_exp_campaign	= debugParam.addExpCampaign;
			int			addExp				= debugParam.addExp + debugParam.addExpVip + debugParam.addExpCampaign;

			List<Quanonia.LevelGrowth>		LevelGrowth			= MasterUtil.GetCardLevelGrowthList(masterCardData);
			// Total EXP needed to reach the new max level: the sum of growth values for every
			// level below it.
			long							allExp				= LevelGrowth.Where(d => d.level < result_maxLevel)
																		.Sum(d => d.value);

			long							remainExp			= allExp - userCard.exp;
			// Example: allExp 1000, card EXP 900 and 300 requested give a real gain of 100,
			// leaving the card at 1000.
			long							realAddExp			= Math.Min(addExp, remainExp);

			// 上がったEXP
			enhancementResult.card_exp			= realAddExp;

			// カードExpを伸ばす
			userCard.exp					+= realAddExp;

			// カードExpからカードプロファイルLvを修正
			long							resultExp			= userCard.exp;
			// Rebuilds the level by walking the growth list in order and spending each level's
			// cost while the remaining EXP covers it. Example: costs of 100, 200 and 300 with 350
			// EXP give level 3 with 50 left over, and 0 EXP stays at level 1.
			int								resultLevel			= 1;

			foreach ( Quanonia.LevelGrowth growth in LevelGrowth )
			{
				if ( growth.value > resultExp || resultExp == 0 ) break;
				++resultLevel;
				resultExp -= growth.value;
			}
			userCard.level		= resultLevel;
			enhancementResult.card_level		= userCard.level - beforeLevel;

			// パッシブスキル解放
			Quanonia.CardProperty		cardPropertyAfter		= MasterUtil.GetCardProperty(userCard);
			// Passive skill slots are looked up again at the new level, and a slot is flagged when
			// both lookups exist and their levels differ.
			Quanonia.PassiveSkill		afterPassive1			= cardPropertyAfter.passive_skill_growth_id_no1 != 0 ? MasterUtil.GetCardPassiveSkill(cardPropertyAfter.passive_skill_id_no1, cardPropertyAfter.passive_skill_growth_id_no1, userCard.level) : null;
			Quanonia.PassiveSkill		afterPassive2			= cardPropertyAfter.passive_skill_growth_id_no2 != 0 ? MasterUtil.GetCardPassiveSkill(cardPropertyAfter.passive_skill_id_no2, cardPropertyAfter.passive_skill_growth_id_no2, userCard.level) : null;
			if (beforePassive1 != null && afterPassive1 != null && beforePassive1.level != afterPassive1.level)
			{
				enhancementResult.passive_skill_1	= true;
			}
			if (beforePassive2 != null && afterPassive2 != null && beforePassive2.level != afterPassive2.level)
			{
				enhancementResult.passive_skill_2	= true;
			}

			// スキルExpを伸ばす
			List<Quanonia.ActiveSkill>		ActiveSkillGrowth	= MasterUtil.GetCardActiveSkillList(cardProperty);
			// The skill EXP cap is the sum of every entry in the active skill list. The gain is
			// clipped to what remains, and the skill level is rebuilt with the same walk as the
			// card level.
			long							skillAllExp			= ActiveSkillGrowth.Sum(d => d.exp);
			long							skillRemainExp		= skillAllExp - userCard.active_skill_exp;
			long							skillRealAddExp		= Math.Min(debugParam.addSkillExp, skillRemainExp);

			enhancementResult.active_skill_exp	= skillRealAddExp;
			userCard.active_skill_exp		+= skillRealAddExp;

			long							skillResultExp		= userCard.active_skill_exp;
			int								skillResultLevel	= 1;
			foreach ( Quanonia.ActiveSkill growth in ActiveSkillGrowth )
			{
				if ( growth.exp > skillResultExp || skillResultExp == 0 ) break;
				++skillResultLevel;
				skillResultExp -= growth.exp;
			}
			userCard.active_skill_level	= skillResultLevel;
			enhancementResult.active_skill_level	= userCard.active_skill_level - beforeSkillLevel;

			// スコアを伸ばす
			enhancementResult.score	= (MasterUtil.GetScoreFromUserCard(userCard) - beforeScore);

			// 花摘み
			Action<long>		checkRelease	= delegate( long index )
			{
				// A photo index counts as released only if its card file is present in local
				// storage.
				string	fileName	= MasterUtil.GetCardFileName(CardSize.M, userCard, (CardResourceIndex)index);
				if (Singleton<Storage>.Instance.files.ContainsKey(fileName) )
				{
					enhancementResult.picture.Add(index);
				}
			};
			// The thresholds are cumulative, so a value of 2 checks the first two indices.
			if ( debugParam.addPhotoRelease >= 1 )
			{
				checkRelease( 2 );	// パリエーション
			}

			if ( debugParam.addPhotoRelease >= 2 )
			{
				checkRelease( 4 );	// スペシャル
			}

			if ( debugParam.addPhotoRelease >= 3 )
			{
				checkRelease( 5 );	// スペシャル+パリエーション
			}


			// 親密度の加算
			enhancementResult.dear_point		= debugParam.addDearpointByLimitbreak + debugParam.addDearpointByVoiceRelease;
			// The total includes the voice share, matching how SummarizeResult splits dear_point.
			// The member's dear point is raised by that total, so SummarizeResult reads the after
			// value.
			enhancementResult.new_voice_dear_point	= debugParam.addDearpointByVoiceRelease;
			userMember.dearpoint				+= enhancementResult.dear_point;

			// ボイス開放
			for(int i = 0; i < debugParam.addVoiceRelease; ++i)
			{
				// Adds voice numbers 1 through addVoiceRelease; SummarizeResult ignores any number
				// above 5.
				enhancementResult.voice.Add( i + 1 );
			}

			// ボイス開放をローカルのUsercardに反映するのはまずいけど仕方がない
			userCard.interlude_voice1	= 0;
			userCard.interlude_voice2	= 0;
			userCard.interlude_voice3	= 0;
			userCard.interlude_voice4	= 0;
			userCard.interlude_voice5	= 0;
			// The flags end up as 1 for released voices and 0 for all others, so SummarizeResult
			// counts every defined slot in notOpenVoiceNum and lists only the unreleased ones.
			userCard.interlude_voice1	= (enhancementResult.voice.Contains(1) ? 1 : 0);
			userCard.interlude_voice2	= (enhancementResult.voice.Contains(2) ? 1 : 0);
			userCard.interlude_voice3	= (enhancementResult.voice.Contains(3) ? 1 : 0);
			userCard.interlude_voice4	= (enhancementResult.voice.Contains(4) ? 1 : 0);
			userCard.interlude_voice5	= (enhancementResult.voice.Contains(5) ? 1 : 0);
		}
	}
}
