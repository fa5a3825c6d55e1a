/*
 * Animates a card strengthening result as three tracks: the card EXP bar filling across level-ups,
 * the score attribute counting up, and the skill EXP gauge. InitializeExpAnimation must run first.
 * It splits the EXP gains into ExpAnimationNode segments, each covering one fill of a bar within a
 * single level, and sets the starting texts and bars. PlayLvup arms playback, either from Update
 * once the Animator clip has ended or by direct call. After that, UpdateLvup advances each track
 * through its own list with its own step index, and SkipLvup drives all three to the end with
 * fixed time steps. HiddenPriod keeps countdowns that deactivate game objects when their time runs
 * out.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Dorvatro;
using Quanonia;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	internal class StrengtheningLvupController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;
		[SerializeField]
		private Animator animatorBase;
		[SerializeField]
		private GameObject objectScoreAttributeGroup;
		[SerializeField]
		private Image imageIconScoreAttribute;
		[SerializeField]
		private Text textScoreAttribureScore;
		[SerializeField]
		private Text textScoreAttributeScoreDelta;
		[SerializeField]
		private GameObject objectExpBar;
		[SerializeField]
		private Slider sliderExpBar;
		[SerializeField]
		private GameObject objectExpBarBonus;
		[SerializeField]
		private Slider sliderExpBarBouns;
		[SerializeField]
		private GameObject objectMaxLevelBar;
		[SerializeField]
		private GameObject objectIconBonusGroupBase;
		[SerializeField]
		private GameObject prefabBonusIconGroup;
		/// <summary>
		/// Created from prefabBonusIconGroup in OnInitailize and released by the public Destroy
		/// method.
		/// </summary>
		private GameObject instanceBonusIconGroup;
		private BonusIconGroupController controllerBonusIconGroup;
		[SerializeField]
		private GameObject objectRibbonLevelUp;
		[SerializeField]
		private GameObject objectRibbonLevelMax;
		[SerializeField]
		private Text textCardLevelPre;
		[SerializeField]
		private Text textLimitbreakRankPre;
		[SerializeField]
		private GameObject objectAfterLevelGroup;
		[SerializeField]
		private GameObject objectCardLevel;
		[SerializeField]
		private Text textCardLevel;
		[SerializeField]
		private GameObject objectLimitbreakRank;
		[SerializeField]
		private Text textLimitbreakRank;
		[SerializeField]
		private GameObject objectSkillLevelGroup;
		[SerializeField]
		private Text textSkillLevelPre;
		[SerializeField]
		private Text textSkillLevelLimitbreakPre;
		[SerializeField]
		private GameObject objectAfterSkillLevelGroup;
		[SerializeField]
		private GameObject objectSkillLevel;
		[SerializeField]
		private Text textSkillLevel;
		[SerializeField]
		private Text textSkillLevelLimitbreak;
		[SerializeField]
		private GameObject objectRibbonSkillLevelUp;
		[SerializeField]
		private GameObject objectRibbonSkillLevelMax;
		[SerializeField]
		private SkillIconNodeController controllerSkillIconNode;
		private UnityAnimatorSupport animationBaseSupport;
		/// <summary>
		/// Used in place of an exact zero for the bar start and reset values.
		/// </summary>
		private const float SLIDER_VALUE_ZERO = 0.000001f;
		/// <summary>
		/// Default length in seconds of one animation segment.
		/// </summary>
		private const float StepTimeExpAnimation = 1.0f / 6.0f;
		private StrengtheningSceneManager.SummarizeData summarizeData;
		/// <summary>
		/// Holds one node per EXP bar segment. Its values are fractions of the current level's
		/// required EXP, so 1 means the level was completed. The three lists are only ever appended
		/// to.
		/// </summary>
		private List<ExpAnimationNode> expList = new List<ExpAnimationNode>();
		private List<ExpAnimationNode> scoreList = new List<ExpAnimationNode>();
		private List<ExpAnimationNode> skillExpList = new List<ExpAnimationNode>();

		/// <summary>
		/// Only PlayLvup sets this, and nothing in this class clears it, so a repeated PlayLvup is
		/// a no-op.
		/// </summary>
		private bool isPlay;
		private int currentStepExp = 0;
		/// <summary>
		/// The card level currently shown. It rises by one each time an EXP segment fills the bar.
		/// </summary>
		private long dispLevel = 0;

		private int currentStepScore = 0;

		private bool isHaveSkill = false;
		private int currentStepSkillExp = 0;
		private long dispSkillLevel = 0;

		private Cri.Sound.PlayInfoSe se0015;
		private Cri.Sound.PlayInfoSe se0016;

		HiddenPriod hiddenPriod = new HiddenPriod();
		protected override void OnInitailize()
		{
			// The group is parented with worldPositionStays false, so it keeps its prefab-local
			// layout under objectIconBonusGroupBase.
			instanceBonusIconGroup = Instantiate<GameObject>(prefabBonusIconGroup);
			controllerBonusIconGroup = instanceBonusIconGroup.GetComponent<BonusIconGroupController>();
			instanceBonusIconGroup.transform.SetParent(objectIconBonusGroupBase.transform, false);

			// This runs before animationBaseSupport exists, so Enable's null check skips Stop.
			Enable(false);
			animationBaseSupport = new UnityAnimatorSupport(animatorBase);
			textSkillLevelLimitbreakPre.text = string.Empty;
			textSkillLevelLimitbreak.text = string.Empty;
			// Sound effect handles: se0015 plays on a card level-up and se0016 on a skill
			// level-up.
			se0015 = new Cri.Sound.PlayInfoSe(73);
			se0016 = new Cri.Sound.PlayInfoSe(74);
		}

		public void Destroy()
		{
			Destroy(instanceBonusIconGroup);
		}

		public void Update()
		{
			if (animationBaseSupport != null) {
				animationBaseSupport.Update();
				// Once the clip has started and finished, this starts the level-up playback. It is
				// reached again on every later frame, but PlayLvup's isPlay guard ignores those
				// calls.
				if (animationBaseSupport.GetCurrentPlayTime() > 0 && animationBaseSupport.IsPlayEnd()) {
					//animation後の表示データの更新
					PlayLvup();
				}
			}
			// This ticks every frame, and UpdateLvup returns early until PlayLvup has run.
			UpdateLvup(UnityEngine.Time.deltaTime);
		}

		public void Enable(bool isEnable)
		{
			objectBase.SetActive(isEnable);
			if (!isEnable & (animationBaseSupport != null)) {
				animationBaseSupport.Stop();
			}
		}

		public void SetSpriteIconScoreAttribute(Sprite sprite)
		{
			imageIconScoreAttribute.sprite = sprite;
		}

		public void SetSpriteIconSkill(Sprite sprite)
		{
			controllerSkillIconNode.SetImageSkillIcon(sprite);
		}

		public void PlayAnimation(string animationName, float startTime = 0f)
		{
			animationBaseSupport.Play(animationName, 0);
		}

		public float GetPlayTime() {
			return animationBaseSupport.GetCurrentPlayTime();
		}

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

		/// <summary>
		/// Must be called before PlayLvup. Because the lists are appended to, calling it again adds
		/// more segments after the existing ones.
		/// </summary>
		public void InitializeExpAnimation(Dorvatro.Card userCard, StrengtheningSceneManager.SummarizeData data)
		{
			summarizeData = data;
			InitializeExpAnimationStart(userCard, data);
			InitializeLvup();
		}

		private void InitializeExpAnimationStart(Dorvatro.Card userCard, StrengtheningSceneManager.SummarizeData data)
		{
			var cardMaster = MasterUtil.GetCardMaster(userCard);
			var levelGrowthNodeList = MasterUtil.GetCardLevelGrowthList(cardMaster);
			// The total EXP needed to reach levelPre, found by summing the requirements of all
			// lower levels. For example, with growth values [100,200,300,400] and levelPre 3, it
			// is 100+200=300.
			long pastLevelClearExp = (data.levelPre == 1) ? 0 : levelGrowthNodeList.Where((d) => d.level < data.levelPre).Sum((d) => d.value);

			// The EXP already earned inside the current level. Continuing the example,
			// experiencePre 350 gives 50.
			long remainingExp = data.experiencePre - pastLevelClearExp;
			
			long level = data.levelPre;
			foreach (var expBonusNode in data.experienceBonus) {
				long restExp = expBonusNode.experience;
				do {
					// The EXP needed to clear the current level, found at index level-1. It is 0
					// when the level lies past the growth list.
					long expLevelMax = (levelGrowthNodeList.Count <= level - 1) ? 0 : levelGrowthNodeList[(int)level - 1].value;
					long expToNextLevelUp = expLevelMax - remainingExp;
					long t = expLevelMax;
					// If the rest of this bonus does not reach the next level, the segment ends
					// partway at t. Otherwise the bar fills completely and the level advances.
					if (restExp < expToNextLevelUp) {
						t = remainingExp + restExp;
					} else {
						level++;
					}

					// In the example, a bonus of 400 needs 250 to clear level 3. That leaves 150
					// with level 4, and the second pass adds the segment 0 to 150/400=0.375.
					restExp -= t - remainingExp;

					// The start value is a fraction, with zero replaced by SLIDER_VALUE_ZERO. A
					// fixed speed of 6 per second fills a whole bar in the 1/6 s segment time, and
					// shorter segments reach their end sooner. Segments that carry bonusName are
					// drawn on the bonus slider.
					expList.Add(
						new ExpAnimationNode(
						((remainingExp == 0) ? SLIDER_VALUE_ZERO : (float)(remainingExp) / expLevelMax), (float)(t) / expLevelMax
						, 6.0f
						, expBonusNode.bonusName
						, StepTimeExpAnimation
					));

					if (t == expLevelMax) {
						remainingExp = 0;
					} else {
						remainingExp = t;
					}
				} while (restExp > 0 && level < data.levelMax);
			}

			// A single segment counting from the old score to the new one. Speed 0 makes the node
			// derive its speed so it ends at 1/6 s; for example, 1000 to 1600 gives 3600 per
			// second.
			scoreList.Add(
				new ExpAnimationNode(
				data.scoreAttributePre, data.scoreAttribute
				, 0
				, null
				, StepTimeExpAnimation
				)
			);

			isHaveSkill = data.isHaveSkill;
			if (isHaveSkill) {
				var cmcard = MasterUtil.GetCardProperty(userCard);
				var activeSkillNodeList = MasterUtil.GetCardActiveSkillList(cmcard);
				if (activeSkillNodeList.Count < activeSkillNodeList.Count - 1) {
					UnityEngine.Debug.LogError("アクティブスキルリスト範囲外です。 Card:" + cardMaster.name + " SkillID:" + cmcard.active_skill_id);
					return;
				}
				// The skill level cap is the level of the last entry in the active skill list.
				long skillLevelMax = activeSkillNodeList[activeSkillNodeList.Count - 1].level;
				// Works the same way as the card EXP but uses each node's exp field. For example,
				// skill requirements [10,20] with skillLevelPre 2 give 10.
				long pastSkillLevelClearExp = (data.skillLevelPre == 1) ? 0 : activeSkillNodeList.Where((d) => d.level < data.skillLevelPre).Sum((d) => d.exp);

				long skillremainingExp = data.skillExperiencePre - pastSkillLevelClearExp;
				long skillLevel = data.skillLevelPre;
				long skillRestExp = data.skillExperiecneDelta;
				// Splits the single skill EXP delta into per-level gauge segments the same way as
				// the card loop. It stops at skillLevelMax.
				do {
					long expLevelMax = activeSkillNodeList[(int)skillLevel - 1].exp;
					long expToNextLevelUp = expLevelMax - skillremainingExp;
					long t = expLevelMax;
					if (skillRestExp < expToNextLevelUp) {
						t = skillremainingExp + skillRestExp;
					} else {
						skillLevel++;
					}

					skillRestExp -= t - skillremainingExp;

					skillExpList.Add(
						new ExpAnimationNode(
						(float)(skillremainingExp) / expLevelMax, (float)(t) / expLevelMax
						, 6.0f
						, null
						, StepTimeExpAnimation
					));

					if (t == expLevelMax) {
						skillremainingExp = 0;
					} else {
						skillremainingExp = t;
					}
				} while (skillRestExp > 0 && skillLevel < skillLevelMax);
			}
		}

		/// <summary>
		/// Requires at least one EXP segment; an empty experienceBonus list makes expList[0] throw.
		/// The same applies to skillExpList[0] when the card has a skill.
		/// </summary>
		private void InitializeLvup()
		{
			textScoreAttribureScore.text = ParameterTextUtil.ScoreAttribute(summarizeData.scoreAttributePre);
			textScoreAttributeScoreDelta.text = ParameterTextUtil.ScoreAttributePlus(summarizeData.scoreAttributeDelta);

			textCardLevelPre.text = summarizeData.levelPre.ToString();
			textLimitbreakRankPre.text = ParameterTextUtil.LimitbreakRank(summarizeData.limitbreakRank);
			objectCardLevel.SetActive(false);
			objectLimitbreakRank.SetActive(false);

			objectRibbonLevelUp.SetActive(false);
			// The max ribbon and max bar are already shown when the card started at its level cap.
			objectRibbonLevelMax.SetActive((summarizeData.levelPre == summarizeData.levelMax));

			var animationData = expList[0];
			objectExpBarBonus.SetActive(true);
			// The bonus slider starts empty, while the main bar starts at the first segment's
			// starting fill.
			sliderExpBarBouns.value = SLIDER_VALUE_ZERO;

			objectExpBar.SetActive(true);
			sliderExpBar.value = animationData.startValue;

			objectMaxLevelBar.SetActive((summarizeData.levelPre == summarizeData.levelMax));

			controllerBonusIconGroup.EnableIconGold(summarizeData.isExperienceBonusVip);
			controllerBonusIconGroup.EnableIconCampaign(summarizeData.isExperienceBonusCampaign);

			objectAfterLevelGroup.SetActive(false);

			objectSkillLevelGroup.SetActive(isHaveSkill);
			if (isHaveSkill) {
				textSkillLevelPre.text = summarizeData.skillLevelPre.ToString();
				objectSkillLevel.SetActive(false);
				objectRibbonSkillLevelUp.SetActive(false);
				objectRibbonSkillLevelMax.SetActive((summarizeData.skillLevelPre == summarizeData.skillLevelMax));
				controllerSkillIconNode.EnableSkillExpGaugeMax(summarizeData.skillLevelPre == summarizeData.skillLevelMax);
				var skillAnimationData = skillExpList[0];
				controllerSkillIconNode.SetGaugeRatio(skillAnimationData.startValue);
				objectAfterSkillLevelGroup.SetActive(false);
			}
		}

		/// <summary>
		/// Resets the step indices and the shown levels so that the three tracks start from their
		/// first segments.
		/// </summary>
		public void PlayLvup()
		{
			if (isPlay) {
				return;
			}
			isPlay = true;
			currentStepExp = 0;
			dispLevel = summarizeData.levelPre;
			currentStepScore = 0;
			dispSkillLevel = summarizeData.skillLevelPre;
			currentStepSkillExp = 0;
		}

		/// <summary>
		/// Runs the normal update in fixed 1/30 s steps until all three tracks finish, so a 1/6 s
		/// segment takes about five iterations. Ribbons and sound effects still fire along the way.
		/// </summary>
		public void SkipLvup()
		{
			if (!isPlay) {
				PlayLvup();
			}
			while (!IsEndLvup()) {
				UpdateLvup(0.033333335f);
			}
		}

		public bool IsPlayLvup()
		{
			return isPlay;
		}

		/// <summary>
		/// Returns true only when every step index has passed the end of its list. Empty lists
		/// count as finished.
		/// </summary>
		public bool IsEndLvup()
		{
			if (currentStepExp < expList.Count) {
				return false;
			}
			if (currentStepScore < scoreList.Count) {
				return false;
			}
			if (currentStepSkillExp < skillExpList.Count) {
				return false;
			}
			return true;
		}

		public void UpdateLvup(float elapsedTime)
		{
			// HiddenPriod counts down even before playback has started.
			hiddenPriod.Update(elapsedTime);
			if (!isPlay) {
				return;
			}
			// The three tracks advance in the same frame, each independently of the others.
			UpdateLvupExp(elapsedTime);
			UpdateLvupScoreAttribute(elapsedTime);
			UpdateLvupSkillExp(elapsedTime);
		}

		private void UpdateLvupExp(float elapsedTime)
		{
			if (currentStepExp >= expList.Count) {
				return;
			}
			var animationData = expList[currentStepExp];
			// The segment's time has run out, so the track moves on to the next segment.
			if (animationData.playTime >= animationData.linearTime) {
				string prebonusText = animationData.bonusText;
				currentStepExp++;
				if (currentStepExp >= expList.Count) {
					// On the last segment, a bar that ended full means the level rolled over, so
					// it is shown empty.
					if (expList[currentStepExp - 1].endValue >= 1) {
						sliderExpBar.value = SLIDER_VALUE_ZERO;
					}
					return;
				}
				animationData = expList[currentStepExp];
				// When plain EXP is followed by the first bonus segment, only the bonus slider
				// restarts, so the main bar keeps its fill under it. Every other transition clears
				// both sliders.
				if (string.IsNullOrEmpty(prebonusText) && !string.IsNullOrEmpty(animationData.bonusText)) {
					sliderExpBarBouns.value = SLIDER_VALUE_ZERO;
				} else {
					sliderExpBar.value = SLIDER_VALUE_ZERO;
					sliderExpBarBouns.value = SLIDER_VALUE_ZERO;
				}
			}
			float value = animationData.Update(elapsedTime);
			// Segments without bonus text drive the main bar, and bonus segments drive the overlay
			// slider.
			if (string.IsNullOrEmpty(animationData.bonusText)) {
				sliderExpBar.value = Mathf.Approximately(value, 0) ? SLIDER_VALUE_ZERO : value;
			} else {
				sliderExpBarBouns.value = Mathf.Approximately(value, 0) ? SLIDER_VALUE_ZERO : value;
			}
			// A value of 1 marks a completed level. The node pins its playTime at that point, so
			// the next frame moves on and this branch fires once per full segment.
			if (value >= 1) {
				dispLevel = Math.Min(++dispLevel, summarizeData.levelMax);

				//レベル処理を分離
				if (dispLevel >= summarizeData.levelMax) {
					//レベルマックスのリボン
					objectRibbonLevelMax.SetActive(true);
					objectMaxLevelBar.SetActive(true);
				} else {
					//レベルアップのリボン
					objectRibbonLevelUp.SetActive(true);
				}

				Singleton<Cri.Sound>.Instance.Play(se0015, false);
				// The after-level texts appear only when the card's overall level actually
				// changed.
				if (summarizeData.level != summarizeData.levelPre) {
					objectAfterLevelGroup.SetActive(true);
					objectCardLevel.SetActive(true);
					objectLimitbreakRank.SetActive(true);
					textCardLevel.text = dispLevel.ToString();
					textLimitbreakRank.text = ParameterTextUtil.LimitbreakRank(summarizeData.limitbreakRank);
				}
			}
		}

		private void UpdateLvupScoreAttribute(float elapsedTime)
		{
			if (currentStepScore >= scoreList.Count) {
				return;
			}
			var animationData = scoreList[currentStepScore];
			if (animationData.playTime >= animationData.linearTime) {
				currentStepScore++;
				if (currentStepScore >= scoreList.Count) {
					return;
				}
			}
			// The interpolated score is truncated to an int for display.
			int value = (int)animationData.Update(elapsedTime);
			textScoreAttribureScore.text = ParameterTextUtil.ScoreAttribute(value);
		}

		private void UpdateLvupSkillExp(float elapsedTime)
		{
			if (currentStepSkillExp >= skillExpList.Count) {
				return;
			}
			var animationData = skillExpList[currentStepSkillExp];
			if (animationData.playTime >= animationData.linearTime) {
				currentStepSkillExp++;
				if (currentStepSkillExp >= skillExpList.Count) {
					if (skillExpList[currentStepSkillExp - 1].endValue >= 1) {
						controllerSkillIconNode.SetGaugeRatio(0);
					}
					return;
				}
				animationData = skillExpList[currentStepSkillExp];
				// Each new skill segment starts from an empty gauge.
				controllerSkillIconNode.SetGaugeRatio(0);
			}
			float value = animationData.Update(elapsedTime);
			controllerSkillIconNode.SetGaugeRatio(value);
			if (value >= 1) {
				// Clamped so the shown skill level never passes skillLevelMax.
				dispSkillLevel = Math.Min(++dispSkillLevel, summarizeData.skillLevelMax);
				if (dispSkillLevel >= summarizeData.skillLevelMax) {
					objectRibbonSkillLevelMax.SetActive(true);
					controllerSkillIconNode.EnableSkillExpGaugeMax(true);
				} else {
					objectRibbonSkillLevelUp.SetActive(true);
				}
				Singleton<Cri.Sound>.Instance.Play(se0016, false);

				// The new skill level is shown only when the skill level changed overall.
				if (summarizeData.skillLevel != summarizeData.skillLevelPre) {
					objectAfterSkillLevelGroup.SetActive(true);
					objectSkillLevel.SetActive(true);
					textSkillLevel.text = dispSkillLevel.ToString();

				}
			}
		}

		/// <summary>
		/// A single linear tween from startValue to endValue. Update advances it by elapsed time,
		/// and it finishes when playTime reaches linearTime.
		/// </summary>
		public class ExpAnimationNode
		{
			public float playTime;

			public float startValue;

			public float endValue;

			public float speed;

			public string bonusText = null;

			public float linearTime;

			public ExpAnimationNode(float a_startValue, float a_endValue, float a_speed = 0, string a_bonusText = null, float a_linearTime = StepTimeExpAnimation)
			{
				startValue = a_startValue;
				endValue = a_endValue;
				bonusText = a_bonusText;
				linearTime = a_linearTime;

				// Speed 0 means the speed is derived from the distance and the duration, so the
				// end is reached exactly at linearTime.
				if (a_speed.Equals(0)) {
					speed = UnityEngine.Mathf.Abs((endValue - startValue) / linearTime);
				} else {
					speed = a_speed;
				}
			}

			public float Update(float elapsedTime)
			{
				playTime = Math.Min(playTime + elapsedTime, linearTime);
				float value = 0;
				if (playTime >= linearTime) {
					value = endValue;
				} else {
					// For example, with start 0.2, end 1 and speed 6, the value is 0.8 at 0.1 s.
					// At 0.14 s it would be 1.04, which is clamped to 1.
					value = speed * playTime + startValue;
					if (endValue >= 0) {
						value = UnityEngine.Mathf.Min(value, endValue);
					} else {
						value = UnityEngine.Mathf.Max(value, endValue);
					}
					// Reaching the end value early marks the node as finished, so the caller
					// advances on its next update.
					if (value >= endValue) {
						playTime = linearTime;
					}
				}

				return value;
			}
		}

	}

	/// <summary>
	/// Holds countdowns for game objects and deactivates each object when its time reaches zero or
	/// less.
	/// </summary>
	internal class HiddenPriod
	{
		public class Node
		{
			public float time;
			public GameObject targetObject;

			public Node(float a_time, GameObject a_targetObject)
			{
				time = a_time;
				targetObject = a_targetObject;
			}
		}

		private List<Node> list = new List<Node>();

		private Queue<Node> queue = new Queue<Node>();

		public void Update(float elapsedTime)
		{
			foreach (var n in list) {
				n.time -= elapsedTime;
				if (n.time <= 0) {
					n.targetObject.SetActive(false);
					// Finished nodes are queued and removed after the foreach, because the list
					// cannot change while it is being enumerated.
					queue.Enqueue(n);
				}
			}
			while (queue.Count > 0) {
				list.Remove(queue.Dequeue());
			}
		}

		public void Add(float time, GameObject targetObject)
		{
			list.Add(new Node(time, targetObject));
		}
	}
}
