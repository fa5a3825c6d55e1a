/*
 * Runs the card training screen: the player picks a base card from a scrolling card list, then up
 * to ten material cards, and the nested BaseCardParts panel previews the base card's resulting
 * level, exp bars, limit-break rank and bonus icons after each change. The controller's State
 * field decides how a list click is routed and which thumbnails can be selected. Every thumbnail
 * flag is recomputed from SelectMaterialCardInfoList, baseCardInfo and the panel's IsSelect flags.
 * OnSetDeactive saves the selection into MySceneModel.TraningData and OnSetActive restores it,
 * which needs OnInitailize to have run first. Confirming opens a dialog whose callback runs
 * StartTraning, which posts the request, downloads any missing card images and hands off to the
 * "strengthening" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using System.Linq;

using Dorvatro;
using Quanonia;
using UniRx;
using I2.Loc;

using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Menu.Member
{
	/// <summary>
	/// Training screen controller. Its two working states (base selection and material selection)
	/// share one card list window and one preview panel.
	/// </summary>
	public class MemberTraningController : MemberControllerBase
	{
		/// <summary>
		/// Snapshot kept in MySceneModel.TraningData between visits. It stores card ids rather than
		/// CardInfo objects, so OnSetActive can look each id up again in the current card list and
		/// drop cards that are no longer owned.
		/// </summary>
		public class RestoreData
		{
			/// <summary>
			/// Scroll position returned by listWindow.Deacitve. It is handed back to
			/// listWindow.Active on restore.
			/// </summary>
			public Vector2 AnchoredPosition = Vector2.zero;
			/// <summary>
			/// 0 when no base was selected. On restore, a failed lookup or a card that fails
			/// IsSelectBase sends the screen back to BaseSelect.
			/// </summary>
			public long BaseCardId = 0;
			/// <summary>
			/// Material ids in selection order. They are read back only when IsDetail is true.
			/// </summary>
			public List<long> MaterialCardIdList = new List<long>();
			public MemberTraningController.State ControllerState = MemberTraningController.State.BaseSelect;
			public bool IsTraning = false;
			/// <summary>
			/// When true, OnSetActive registers a return action that switches the scene state to
			/// AwakeningExec.
			/// </summary>
			public bool IsReturnAwakeing = false;
            /// <summary>
            /// True when the screen was left by opening a card detail view. Only then are the
            /// materials restored; otherwise the restore keeps the base and starts again with an
            /// empty material list.
            /// </summary>
            public bool IsDetail = false;
		}

		/// <summary>
		/// Running tally used to simulate which voices the selected materials would unlock. Flag is
		/// a bitmask of obtained voices (bits 1, 2, 4, 8, 16 for voices one to five), Count is the
		/// number obtained, and FlagMax and CountMax are the totals that exist for the base card.
		/// </summary>
		private class VoiceChecker
		{
			public int Flag;
			public int Count;
			public int FlagMax;
			public int CountMax;
		}

        /// <summary>
        /// Inspector-serialized group of widgets for the base card panel. It also holds the exp
        /// formula constants and bonus rates, so it can preview the outcome of the current material
        /// list without a server call.
        /// </summary>
        [System.Serializable]
        public class BaseCardParts
        {
			/// <summary>
			/// Created lazily in Initialize and destroyed in Release. SetBlank and SetBaseCard only
			/// update its data.
			/// </summary>
			private CardThumbnailBaseController Thumbnail;

			[SerializeField]
			private GameObject thumbnailParent;
			[SerializeField]
			private GameObject objEmpty;

			[SerializeField]
			private UINumberText numberlevel;
			[SerializeField]
			private UINumberText numberNextLevel;
			[SerializeField]
			private UINumberText numberNextLevelUp;
			[SerializeField]
			private UINumberText numberNextLevelMax;
			[SerializeField]
            private UINumberText numberLimit;
			[SerializeField]
            private UINumberText numberLimitBefore;

			[SerializeField]
			private Slider sliderExp;
			[SerializeField]
			private Slider sliderExpBonus;

			[SerializeField]
			private GameObject objExpMax;
			[SerializeField]
			private GameObject objLevelMax;
			[SerializeField]
			private GameObject objLevelUp;

			[SerializeField]
            private Text textVip;
			[SerializeField]
			private Text textEvent;
            [SerializeField]
            private GameObject objVipIcon;
            [SerializeField]
            private GameObject objEventIcon;

			[SerializeField]
			private GameObject objCardNameBase;
			[SerializeField]
			private Text textCardName;

			/// <summary>
			/// Null means the panel is blank. UpdateCondition returns immediately while it is null.
			/// </summary>
			private CardInfo selectCardInfo = null;

			/// <summary>
			/// Growth rows for the base card. A row's value is the exp needed to advance from that
			/// level, so summing the values of all rows below level L gives the total exp at which
			/// L starts.
			/// </summary>
			private List<Quanonia.LevelGrowth> listLevelGrowth = null;
			/// <summary>
			/// Max-level master row for the base card. UpdateCondition passes it to
			/// CalcCardMaxLevel together with a projected limit-break rank.
			/// </summary>
			private CardMaxLevel masterCardMaxLevel = null;

			private const string UnSelectNumber = "--";

			/// <summary>
			/// Exp constants read in Initialize. A type 0 material gives N * level^M exp, X is a
			/// percent multiplier applied on a score-attribute match, and B is an event bonus
			/// percent.
			/// </summary>
			private float enhancementExpN;
			private float enhancementExpM;
			private float enhancementExpX;
			private float enhancementExpB;

			/// <summary>
			/// Event bonus as a fraction, B / 100. For example, B = 20 gives 0.2, which adds 20% of
			/// the summed base exp.
			/// </summary>
			private float rateBouns = 0;
			/// <summary>
			/// VIP bonus as a fraction: the sum of every TrainingExpUp value across all owned VIP
			/// items, divided by 100.
			/// </summary>
			private float rateVipBouns = 0;

			/// <summary>
			/// True only when SetBaseCard finds the base already at its max level.
			/// OnClickTraningButton combines it with IsBaseLimitBreak.
			/// </summary>
			public bool IsBaseLevelMax
			{
				get;
				private set;
			}
			/// <summary>
			/// Set by UpdateCondition when the selected materials would change the base's
			/// limit-break rank.
			/// </summary>
			public bool IsBaseLimitBreak
			{
				get;
				private set;
			}
			/// <summary>
			/// False once the current or projected rank reaches LimitBrakeMax. IsSelectMaterial
			/// then rejects further unselected type 1 cards.
			/// </summary>
			public bool IsSelectLimitBreak
			{
				get;
				private set;
			}
			/// <summary>
			/// Whether voices remain to be unlocked. IsSelectMaterial uses it to gate unselected
			/// type 4 cards.
			/// </summary>
			public bool IsSelectNewVoice
			{
				get;
				private set;
			}

			private bool isInitialize = false;

			/// <summary>
			/// Restores the permissive defaults: nothing is maxed, and limit-break and voice
			/// materials are allowed. Initialize, Release, SetBlank and the controller's
			/// OnInitailize all call it.
			/// </summary>
			public void InitalizeParam()
			{
				this.IsBaseLevelMax = false;
				this.IsBaseLimitBreak = false;
				this.IsSelectLimitBreak = true;
				this.IsSelectNewVoice = true;
			}

			/// <summary>
			/// Prepares the panel for one screen visit: builds the thumbnail if needed, shows the
			/// card or a blank panel, parses the exp constants and derives both bonus rates. It
			/// must run before SetBaseCard, which does nothing until isInitialize is set.
			/// </summary>
			public void Initialize(CardInfo userCardInfo, System.Action<CardThumbnailBaseController> onClickAction, System.Action<CardThumbnailBaseController> onLongPressAction)
			{
				this.isInitialize = true;

				this.InitalizeParam();

				// The thumbnail is reused until Release. Click handlers are attached only at
				// creation, so handlers passed to later calls are not added while the thumbnail
				// still exists.
				if (this.Thumbnail == null)
				{
					this.Thumbnail = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character);

					this.Thumbnail.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
					this.Thumbnail.IconType = ThumbnailIconController.ThumbnailType.Member;
					this.Thumbnail.transform.SetParent(this.thumbnailParent.transform, false);
	                this.Thumbnail.transform.localPosition = Vector3.zero;
	                this.Thumbnail.transform.localEulerAngles = Vector3.zero;
	                this.Thumbnail.transform.localScale = Vector3.one;

	              	this.Thumbnail.gameObject.SetActive(true);
	              	this.Thumbnail.AddOnClickAction(onClickAction);
	              	this.Thumbnail.AddOnLongPressAction(onLongPressAction);
				}

				if (userCardInfo == null)
				{
                    this.SetBlank();
				}
				else
				{
					this.SetBaseCard(userCardInfo);
				}
                
				// On a failed parse, TryParse sets the out field to 0, so the matching part of the
				// exp formula contributes nothing.
				if (!float.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.enhancementExpN), out this.enhancementExpN))
				{
					UnityEngine.Debug.LogError(" Not ConstantValue enhancementExpN ");
				}

				if (!float.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.enhancementExpM), out this.enhancementExpM))
				{
					UnityEngine.Debug.LogError(" Not ConstantValue enhancementExpM ");
				}

				if (!float.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.enhancementExpX), out this.enhancementExpX))
				{
					UnityEngine.Debug.LogError(" Not ConstantValue enhancementExpX ");
				}

				if (!float.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.enhancementExpB), out this.enhancementExpB))
				{
					UnityEngine.Debug.LogError(" Not ConstantValue enhancementExpB ");
				}

				this.rateBouns = this.enhancementExpB / 100.0f;

                long valuePoints = 0;
                // Each VIP item can contribute several TrainingExpUp entries. For example, values
                // 10 and 5 give 15 points, so rateVipBouns is 0.15.
                foreach(Vip vipItem in UserService.StoredData.vip)
                {
                    valuePoints += MasterUtil.GetItemVipList(vipItem.item_id, MasterUtil.VipItemType.TrainingExpUp).Sum(d => d.value);
                }
                this.rateVipBouns = (valuePoints) / 100.0f;

                // Each bonus icon is shown only while its rate is positive. Both icons are
                // null-checked.
                if (this.objEventIcon != null) this.objEventIcon.SetActive(rateBouns > 0);
                if (this.objVipIcon != null) this.objVipIcon.SetActive(rateVipBouns > 0);
            }

			/// <summary>
			/// Called from the controller's OnSetDeactive. Afterwards isInitialize is false, so
			/// SetBaseCard calls are ignored until the next Initialize.
			/// </summary>
			public void Release()
			{
				this.SetBlank();

				if (this.Thumbnail != null)
				{
					this.Thumbnail.Release();
					this.Thumbnail = null;
				}

				this.InitalizeParam();

				this.isInitialize = false;
			}

           	/// <summary>
           	/// Clears the selection and returns every widget to the unselected look: "--" numbers,
           	/// empty sliders and hidden markers.
           	/// </summary>
           	public void SetBlank()
            {
            	this.selectCardInfo = null;

            	this.InitalizeParam();

				this.listLevelGrowth = null;

            	if (this.Thumbnail != null)
            	{
            		this.Thumbnail.SetCardData(null);
            	}

            	this.thumbnailParent.SetActive(false);
                this.objEmpty.SetActive(true);

                this.numberlevel.SetText(UnSelectNumber);
                this.numberNextLevel.SetText(UnSelectNumber);

                this.numberNextLevelUp.gameObject.SetActive(false);
                this.numberNextLevelMax.gameObject.SetActive(false);
                this.numberLimit.gameObject.SetActive(false);
                this.numberLimitBefore.SetText("");

                this.sliderExp.value = 0;
                this.sliderExpBonus.value = 0;

                this.objLevelMax.SetActive(false);
                this.objLevelUp.SetActive(false);
                this.objExpMax.SetActive(false);

                this.textVip.gameObject.SetActive(false);
                this.textEvent.gameObject.SetActive(false);

                this.objCardNameBase.SetActive(false);
                this.textCardName.text = "";
            }

            /// <summary>
            /// Shows the base card's current state before any materials are counted. It returns
            /// silently before Initialize and blanks the panel when the card has no master row.
            /// </summary>
            public void SetBaseCard(CardInfo userCardInfo)
            {
            	if (!this.isInitialize)
            	{
            		return;
            	}

                this.IsBaseLevelMax = false;
                this.IsBaseLimitBreak = false;
                this.IsSelectLimitBreak = true;
                this.IsSelectNewVoice = true;

            	this.selectCardInfo = userCardInfo;
            	if (this.selectCardInfo.MasterCard == null)
            	{
            		this.SetBlank();
            		return;
            	}

				this.listLevelGrowth = MasterUtil.GetCardLevelGrowthList(this.selectCardInfo.MasterCard);
				this.masterCardMaxLevel = MasterUtil.GetCardMaxLevel(this.selectCardInfo.UserCard);

            	this.thumbnailParent.SetActive(true);
            	this.Thumbnail.SetCardData(this.selectCardInfo.UserCard);
                this.objEmpty.SetActive(false);
            	
                this.numberlevel.Number = (int)this.selectCardInfo.UserCard.level;
                this.numberNextLevel.Number = (int)this.selectCardInfo.UserCard.level;

                this.numberNextLevelUp.gameObject.SetActive(false);
                this.numberNextLevelMax.gameObject.SetActive(false);

                this.objCardNameBase.SetActive(true);
                this.textCardName.text = this.selectCardInfo.MasterCard.name;

                // Rank 0 hides the limit number. Any positive rank is shown both as the current
                // value and as the "before" value.
                if (this.selectCardInfo.UserCard.limitbreak_rank <= 0)
                {
	                this.numberLimitBefore.SetText("");
	                this.numberLimit.gameObject.SetActive(false);
                }
                else
                {
	                this.numberLimit.gameObject.SetActive(true);
	                this.numberLimit.Number = (int)this.selectCardInfo.UserCard.limitbreak_rank;
                    this.numberLimitBefore.Number = (int)this.selectCardInfo.UserCard.limitbreak_rank;
                }
                // Rank 4 is the cap, the same value as LimitBrakeMax.
                this.IsSelectLimitBreak = this.selectCardInfo.UserCard.limitbreak_rank < 4;
                // True while more interlude voices exist than have been obtained.
                this.IsSelectNewVoice = this.selectCardInfo.StatusCardVoice.CountInterludeExist > this.selectCardInfo.StatusCardVoice.CountInterludeGet;

                this.sliderExp.value = 0;
                this.sliderExpBonus.value = 0;

                this.objLevelMax.SetActive(false);
                this.objLevelUp.SetActive(false);
                this.objLevelMax.SetActive(false);

                this.textVip.gameObject.SetActive(false);
                this.textEvent.gameObject.SetActive(false);

                this.sliderExpBonus.value = 0;

                // A card already at or above its max level gets the max layout and a zero exp bar.
                long maxLevel = MasterUtil.GetCardMaxLevel(this.selectCardInfo.UserCard, this.selectCardInfo.MasterCard);

                if (maxLevel <= this.selectCardInfo.UserCard.level)
                {
                	this.SetLevelMaxDisp((int)maxLevel);
                	this.numberNextLevelMax.gameObject.SetActive(true);
                	this.numberNextLevel.Number = (int)this.selectCardInfo.UserCard.level;

                	this.IsBaseLevelMax = true;
                }
                else
                {
                    // Example: growth rows L1 = 100 and L2 = 150, with the card at level 3 and 300
                    // exp. The rows below level 3 sum to 250, so 50 exp counts toward level 3, and
                    // the bar is 50 divided by the L3 value.
                    long totalExp = this.listLevelGrowth.Where(d => d.level < this.selectCardInfo.UserCard.level)
                                                .Sum(d => d.value);

	                long currentExp = this.selectCardInfo.UserCard.exp - totalExp;

	                this.sliderExp.value = (float)currentExp / (float)this.listLevelGrowth.Find(d => d.level == this.selectCardInfo.UserCard.level).value;
                }
            }

            /// <summary>
            /// Recomputes the preview for a material list. newVoiceCheck is the controller's
            /// IsSelectNewVoiceMaterial, because the voice rules need the controller's selection
            /// state. It does nothing while no base is set.
            /// </summary>
            public void UpdateCondition(List<CardInfo> list, System.Func<bool> newVoiceCheck)
            {
            	if (this.selectCardInfo == null)
            	{
            		return;
            	}

                float baseExp = 0.0f;
                foreach (CardInfo cardInfoMat in list)
                {
                    baseExp += this.CalcCardExpBase(this.selectCardInfo, cardInfoMat);
                }

                // Both bonuses scale the summed base exp of all materials. Flooring happens only
                // once, on the final total.
                float bounsVip = baseExp * this.rateVipBouns;
                float bouns = baseExp * this.rateBouns;

                long updateLevel = this.selectCardInfo.UserCard.level;
                // Example: 500 current exp, 100 base exp from materials, event rate 0.2 and VIP
                // rate 0.1 give 500 + 100 + 20 + 10 = 630.
                long updateExp   = (long)Mathf.Floor(this.selectCardInfo.UserCard.exp + baseExp + bouns + bounsVip);

                // Each material that shares the base's card_id counts one rank. So does each type
                // 1 material of the same rarity when the base accepts limit-break materials. For
                // example, rank 2 plus 3 such materials gives min(5, 4) = 4.
                int countBase = list.FindAll(c => this.selectCardInfo.UserCard.card_id == c.UserCard.card_id 
                    || (c.MasterCard.type == 1 && this.selectCardInfo.MasterCard.is_limitbreak_material != 0 && this.selectCardInfo.MasterCard.rarity == c.MasterCard.rarity)).Count;
                int newLimitBreak = Mathf.Min(countBase + (int)this.selectCardInfo.UserCard.limitbreak_rank, LimitBrakeMax);
               
                if (newLimitBreak <= 0)
                {
	                this.numberLimit.gameObject.SetActive(false);
                }
                else
                {
                	this.numberLimit.gameObject.SetActive(true);
                	this.numberLimit.Number = newLimitBreak;
                }

                // Compares the clamped new rank with the stored rank. The flag therefore stays
                // false once the card is already at 4.
                this.IsBaseLimitBreak = newLimitBreak != this.selectCardInfo.UserCard.limitbreak_rank;
                this.IsSelectLimitBreak = newLimitBreak < LimitBrakeMax;
                this.IsSelectNewVoice = newVoiceCheck();

                // The max level uses the unclamped rank plus countBase. The last argument is true
                // when the card's awakening_type is not 1.
                long maxLevel = MasterUtil.CalcCardMaxLevel(this.masterCardMaxLevel, this.selectCardInfo.UserCard.limitbreak_rank + countBase
                                         , this.selectCardInfo.MasterProperty.awakening_type != 1);

                // Total exp needed to reach maxLevel. If the projected exp reaches it, or the
                // level is already at the cap, the max layout is shown and the method stops.
                long totalExp = this.listLevelGrowth.Where(d => d.level < maxLevel)
                                              .Sum(d => d.value);

                if (maxLevel <= updateLevel || totalExp <= updateExp)
                {
                	this.SetLevelMaxDisp((int)maxLevel);
                	return;
                }

                this.objLevelMax.SetActive(false);
                this.objExpMax.SetActive(false);

                // From here the projected exp is below the exp total for maxLevel, so the loop
                // below stops before reaching maxLevel.
                totalExp = this.listLevelGrowth.Where(d => d.level < updateLevel)
                                              .Sum(d => d.value);

                Quanonia.LevelGrowth levelExquanoNia = this.listLevelGrowth.Find(d => d.level == updateLevel);
                long currentExp = updateExp - totalExp;

                bool isLevelup = false;
                // Example: at level 5 with 40 exp toward it, needing 30 to advance and then 50: 40
                // ≥ 30 moves to level 6 with 10 left, and 10 < 50 stops, so isLevelup is true.
                while (levelExquanoNia.value <= currentExp)
                {
                    isLevelup = true;
                    currentExp -= levelExquanoNia.value;
                    updateLevel++;

                    levelExquanoNia = this.listLevelGrowth.Find(d => d.level == updateLevel);
                }

                this.objLevelUp.SetActive(isLevelup);
                this.SetNextLevelDisp((int)updateLevel, isLevelup);

                // With any bonus active, two bars are shown. The main bar leaves out the event
                // bonus amount (clamped at 0), and the bonus bar shows the full projected
                // progress.
                if (bouns + bounsVip > 0)
                {
                    this.sliderExp.value = Mathf.Max(currentExp - bouns, 0.0f) / levelExquanoNia.value;
                    this.sliderExpBonus.value = (float)currentExp / (float)levelExquanoNia.value;
                }
                else
                {
                    this.sliderExp.value = (float)currentExp / (float)levelExquanoNia.value;
                    this.sliderExpBonus.value = 0;
                }
            }

            /// <summary>
            /// Max layout: both next-level numbers show the cap, the bars are emptied, and the
            /// exp-max and level-max markers are turned on.
            /// </summary>
            private void SetLevelMaxDisp(int maxLevel)
            {
                this.numberNextLevel.Number = maxLevel;
                this.numberNextLevelMax.Number = maxLevel;

                this.numberNextLevelUp.gameObject.SetActive(false);
                this.numberNextLevelMax.gameObject.SetActive(true);

                this.sliderExp.value = 0;
                this.sliderExpBonus.value = 0;

                this.objLevelUp.gameObject.SetActive(false);
                this.objExpMax.gameObject.SetActive(true);
                this.objLevelMax.gameObject.SetActive(true);
            }

            /// <summary>
            /// The level-up number is shown only when the level actually rises. The plain
            /// next-level number always gets the value.
            /// </summary>
            private void SetNextLevelDisp(int level, bool bLevelUp)
            {
                this.numberNextLevelMax.gameObject.SetActive(false);
                this.numberNextLevelUp.gameObject.SetActive(bLevelUp);

                this.numberNextLevelUp.Number = level;
                this.numberNextLevel.Number = level;
            }

            /// <summary>
            /// Exp one material gives, before bonuses. Type 0 uses N * level^M, type 2 uses the
            /// master exp value, and any other type gives 0. Example: N = 10, M = 1.5 and level 4
            /// give 80; with a matching attribute and X = 150 the result is 120.
            /// </summary>
            private float CalcCardExpBase(CardInfo cardInfoBase, CardInfo cardInfoMat)
            {
	            float totalExp = 0;
	            
	            if (cardInfoMat.MasterCard.type == 0)
	            {
                    // [exp(a)] = N * [level(b)] ^ M
                    totalExp = this.enhancementExpN * Mathf.Pow(cardInfoMat.UserCard.level, this.enhancementExpM);
	            }
	            else if (cardInfoMat.MasterCard.type == 2)
	            {
					totalExp = cardInfoMat.MasterCard.exp;
	            }
	            else
	            {
	            	totalExp = 0;
	            }

                // Zero-exp materials return at once, which also skips the MasterProperty attribute
                // comparison.
                if(Mathf.Approximately(totalExp, 0)) return totalExp;
                    
                // A material without a MasterProperty gets no attribute multiplier.
                if (cardInfoMat.MasterProperty != null && cardInfoBase.MasterProperty.score_attribute == cardInfoMat.MasterProperty.score_attribute)
                {
                    totalExp *= this.enhancementExpX / 100;
                }


                return totalExp;
            }

            /// <summary>
            /// Single-material exp including the event and VIP bonuses. For example, base 80 with
            /// rates 0.2 and 0.1 gives 104. The tutorial uses it to give its dummy base card a
            /// plausible exp value.
            /// </summary>
            public float CalcCardExpBouns(CardInfo cardInfoBase, CardInfo cardInfoMat)
            {
                float exp = this.CalcCardExpBase(cardInfoBase, cardInfoMat);
                return exp + (exp * this.rateBouns) + (exp * this.rateVipBouns);
            }
		}

		/// <summary>
		/// OnClickCardThumnbail and OnSetCardThumnbail handle BaseSelect and MaterialSelect only.
		/// With any other value, list clicks do nothing.
		/// </summary>
		public enum State
		{
			BaseSelect,
			MaterialSelect,
			Confirm,
		}

		[SerializeField]
		private CardScrollListController listWindow;

		[SerializeField]
        private Common.CardListButtonController cardlistButtonContller = null;
        [SerializeField]
        private UIButton buttonBaseChange;
		[SerializeField]
		private Localize locMidleGuideLine;
		[SerializeField]
		private Image imageBaseChange;

        [SerializeField]
        private BaseCardParts baseCardParts;
		[SerializeField]
		private WindowCardRarityListController windowCardRarityListController;

        private int cost = 0;
		/// <summary>
		/// Leaf cost constants read in OnInitailize and used by CalcTraningCost. A failed parse
		/// leaves the value at 0.
		/// </summary>
		private float traningCostN;
		private float traningCostM;
		private float traningCostB;

		/// <summary>
		/// Set at the end of StartTraning and saved by MakeStoredData. OnSetActive clears all three
		/// flags at its end.
		/// </summary>
		private bool IsTraning = false;
	    /// <summary>
	    /// Set when a long press opens the card detail view. MakeStoredData saves it, so the next
	    /// OnSetActive restores the materials.
	    /// </summary>
	    private bool IsDetail = false;
        /// <summary>
        /// While true, long presses do nothing and CalcTraningCost returns 0.
        /// </summary>
        private bool IsTutorial = false;

        /// <summary>
        /// unitCardListOrg is a copy of the stored card list taken in OnSetActive, so tutorial
        /// cards can be inserted without changing UserService data. unitCardList is the view of
        /// that copy for the current state.
        /// </summary>
        private List<Dorvatro.Card> unitCardListOrg;
        private List<Dorvatro.Card> unitCardList;

        private const Dialog.SortFilterDialog.SortType DefaultSortType = Dialog.SortFilterDialog.SortType.LabelLvOrder;
        private const bool DefaultSortOrder = false;

		private MemberTraningController.State state = MemberTraningController.State.BaseSelect;

		private CardInfo _baseCardInfo = null;
		/// <summary>
		/// Every assignment repaints the base panel. Null blanks it; anything else goes through
		/// SetBaseCard, which is ignored while the panel is not initialized.
		/// </summary>
		private CardInfo baseCardInfo
		{
            get { return _baseCardInfo; }
            set 
			{
				this._baseCardInfo = value;
				if (this._baseCardInfo != null)
				{
	                this.baseCardParts.SetBaseCard(this.baseCardInfo);
				}
				else
				{
					this.baseCardParts.SetBlank();
				}
			}
        }

        /// <summary>
        /// Materials in selection order. The position plus one is shown as each thumbnail's check
        /// number, and IsSelectMaterial caps the list at LimitSelect.
        /// </summary>
        private List<CardInfo> SelectMaterialCardInfoList = new List<CardInfo>();
        
        private const string LabelMiddleGuideLineBase       = "Member/LabelTrainingGuideLineBase";
        private const string LabelMiddleGuideLineMaterial   = "Member/LabelTrainingGuideLineMaterial";

        /// <summary>
        /// Up to 10 materials per training. LimitBrakeMax = 4 is the rank cap and is also read
        /// inside BaseCardParts.
        /// </summary>
        private const int LimitSelect = 10;
        private const int LimitBrakeMax = 4;

		/// <summary>
		/// One-time setup: parses the leaf cost constants, loads the saved sort and filter settings
		/// for this scene and state, and wires the sort callback, the confirm button and the base
		/// change button.
		/// </summary>
		protected override void OnInitailize()
		{
			this.gameObject.SetActive(true);

            if (!float.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.enhancementLeafN), out this.traningCostN))
            {
                Debug.LogError(" Not ConstantValue enhancementLeafN ");
            }

            if (!float.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.enhancementLeafM), out this.traningCostM))
            {
                Debug.LogError(" Not ConstantValue enhancementLeafM ");
            }

            if (!float.TryParse(MasterUtil.GetConstantValue(ConstantKeyString.enhancementLeafB), out this.traningCostB))
            {
                Debug.LogError(" Not ConstantValue enhancementLeafM ");
            }

            string sceneName = MemberSceneManager.Instance.GetScene().GetSceneName();
            string nowState = SceneState.CardTraning.ToString();
            var restorSetting = this.cardlistButtonContller.Load(
                sceneName, nowState, new Dialog.SortFilterDialog.SettingOption() { defaultSortType = MemberTraningController.DefaultSortType, defaultSortOder = MemberTraningController.DefaultSortOrder });

            // Whenever the sort or filter settings change, the current unitCardList is sorted
            // again and pushed to the list window.
            this.cardlistButtonContller.OnInitailize(restorSetting.savedata
                , (saveData) => 
                {
                    var sortList = Dialog.SortFilterDialog.SortList(this.unitCardList, saveData.order, saveData.setting);
                    this.listWindow.SetUnitList(sortList, saveData.setting.sortType);
                });

            this.listWindow.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
            
            this.cardlistButtonContller.InitializeConfirm(false, false);
            this.cardlistButtonContller.CostConfrm.ButtonConfirm.onClick.AddListener(this.OnClickTraningButton);

			buttonBaseChange.onClick.AddListener(this.OnClickBaseChangeButton);

			this.baseCardParts.InitalizeParam();

            this.IsTutorial = false;

			base.OnInitailize();
		}
		
		/// <summary>
		/// Runs on every visit. It snapshots the card list, restores or validates the base and
		/// materials, sets the state, hooks the list callbacks, shows the list, initializes the
		/// panel and draws the preview.
		/// </summary>
		public override void OnSetActive()
		{
		    MemberTraningController.RestoreData data = MySceneModel.TraningData;
		    this.unitCardListOrg = new List<Dorvatro.Card>(UserService.StoredData.card);

			if (data != null)
			{
				// A restored base must still be owned and must pass IsSelectBase. Otherwise the
				// state falls back to BaseSelect.
				Dorvatro.Card userCard = UserService.StoredData.card.Find(obj => obj.id == data.BaseCardId);
				this.baseCardInfo = userCard != null && this.IsSelectBase(userCard) ? new CardInfo(userCard) : null;
				this.state = this.baseCardInfo == null ? MemberTraningController.State.BaseSelect : MySceneModel.TraningData.ControllerState;

				if (this.state != MemberTraningController.State.BaseSelect)
				{
					this.SelectMaterialCardInfoList.Clear();
					// Without the detail flag the materials are dropped and the state is forced to
					// MaterialSelect, whatever state was saved.
					if (!data.IsDetail)
					{
						this.state = MemberTraningController.State.MaterialSelect;
					}
					else
					{
						foreach (long id in data.MaterialCardIdList)
						{
							Dorvatro.Card materailCard = UserService.StoredData.card.Find(obj => obj.id == id);
							if (materailCard == null)
							{
								continue;
							}

							// Each material is checked again against the restored base.
							// IsSelectMaterial also looks at the list count, so the ten-card cap
							// still holds during the restore.
							if (!this.IsSelectMaterial(materailCard))
							{
								continue;
							}

							this.SelectMaterialCardInfoList.Add(new CardInfo(materailCard));
						}
					}
				}	
			}
			else
			{
				// With no snapshot, the base from the previous visit is kept only while its id is
				// still in the stored card list.
				if(this.baseCardInfo != null 
					&& UserService.StoredData.card.Find(obj => obj.id == this.baseCardInfo.UserCard.id) == null)
				{
					this.baseCardInfo = null;
				}
				this.state = this.baseCardInfo == null ? MemberTraningController.State.BaseSelect : MemberTraningController.State.MaterialSelect;
			}

            // Built only after the state is settled, because BaseSelect filters the list by
            // member_id.
            List<Dorvatro.Card> sortedUnitCardList = this.UpdateCardList(false);

			SortFilterButtonController.SortFilterData.SaveData savedSettingData = this.cardlistButtonContller.SettingData.savedata;
			
			this.listWindow.OnSetCardThumbnailCallBack = (thumbnail) =>
			{
				this.OnSetCardThumnbail(thumbnail);
			};
			this.listWindow.OnSetThumbnailIconPartsCallBack = (thumbnail) =>
			{
				this.OnSetThumbnailIconParts(thumbnail);
			};
			this.listWindow.OnClickCallBack = (thumbnail) =>
			{
				this.OnClickCardThumnbail(thumbnail); 
			};
            this.listWindow.OnLongClickCallBack = (thumbnail) =>
            {
            	if (this.IsTutorial)
            	{
            		return;
            	}
				
				this.IsDetail = true;
                MemberSceneManager.Instance.OpenCardDetail(thumbnail.UserCard, thumbnail.MasterCard);
            };

			this.listWindow.SetSortType(savedSettingData.setting.sortType);

			// A restored visit returns to the saved scroll position and allows the confirm button.
			// A fresh visit passes false, which keeps the button disabled.
			if (data != null)
			{
				this.listWindow.Active(sortedUnitCardList, data.AnchoredPosition);
				this.UpdateTraningButton(true);

                if (MySceneModel.TraningData.IsReturnAwakeing)
                {
                    MemberSceneManager.Instance.AddReturnAction(() => 
                    {
                        MemberSceneManager.Instance.ChangeState(SceneState.AwakeningExec);
                    });
                }
			}
			else
			{
				this.listWindow.Active(sortedUnitCardList);
				this.UpdateTraningButton(false);
			}

			// The baseCardInfo setter above may have run before the panel was initialized, when
			// SetBaseCard is a no-op, so the base card is passed again here.
			this.baseCardParts.Initialize(this.baseCardInfo, this.OnClickBaseThumbnail, 
				(thumbnail) => 
            	{
            		if (this.IsTutorial)
            		{
            			return;
            		}

	            	this.IsDetail = true;
	                MemberSceneManager.Instance.OpenCardDetail(thumbnail.UserCard, thumbnail.MasterCard);  
	            }
			);
			// Draws the preview for any restored materials. It has to run after Initialize, which
			// sets selectCardInfo.
			this.baseCardParts.UpdateCondition(this.SelectMaterialCardInfoList, this.IsSelectNewVoiceMaterial);

			this.UpdateBaseChangeButton();

            MemberSceneManager.Instance.CheckInterruptOpenNewStory();

            // Cleared last, so detail or training flags from the previous visit do not carry into
            // this one.
            IsTraning = false;
            IsDetail = false;
            IsTutorial = false;
		}

		/// <summary>
		/// The snapshot is taken first, because it reads the scroll position, the base and the
		/// material list before Release and Clear reset them.
		/// </summary>
		public override void OnSetDeactive()
		{
			this.MakeStoredData();
			this.baseCardParts.Release();
            this.SelectMaterialCardInfoList.Clear();
			base.OnSetDeactive();
		}

		public void OnClickCardThumnbail(CardThumbnailBaseController cardThumbnail)
		{
			switch(this.state)
			{
				case MemberTraningController.State.BaseSelect:
					this.OnClickCardThumnbailBaseSelect(cardThumbnail);
					break;

				case MemberTraningController.State.MaterialSelect :
					this.OnClickCardThumnbailMaterialSelect(cardThumbnail);
					break;
			}
		}

		/// <summary>
		/// Makes the clicked card the base (the setter repaints the panel), switches to
		/// MaterialSelect and rebuilds the list without the member filter. It then updates the
		/// flags of every built node.
		/// </summary>
		private void OnClickCardThumnbailBaseSelect(CardThumbnailBaseController cardThumbnail)
		{
			if (!this.IsSelectBase(cardThumbnail.UserCard))
			{
				return;
			}

            this.baseCardInfo = new CardInfo(cardThumbnail.UserCard);
            cardThumbnail.IconCondition.IsEnableSelect = false;
			this.state = MemberTraningController.State.MaterialSelect;

			cardThumbnail.RequestTexutreShooting();

            Cri.Sound.Instance.Play(new Cri.Sound.PlayInfoSystemSe((int)Cri.Sound.CueSheetSystem.SystemSe.Decision), false);

			this.UpdateCardList(true);

			this.listWindow.ActionNodeAll((listnode) =>
			{
				CardThumbnailCardController controller = listnode.GetComponent<CardThumbnailCardController>();

				if (controller == null || controller.UserCard == null)
				{
					return;
				}

				bool isReqestTextureShoot = false;

				// Order matters. Cards rejected as a base are first enabled, then IsSelectMaterial
				// may disable them again, and the last write wins.
				if (!this.IsSelectBase(controller.UserCard))
	        	{
	        		isReqestTextureShoot = true;
            		controller.IconCondition.IsEnableSelect = true;
	        	}

		        if (!this.IsSelectMaterial(controller.UserCard))
		        {
		        	isReqestTextureShoot = true;
		        	controller.IconCondition.IsEnableSelect = false;
		        }

		        // Limit-break and new-voice markers are evaluated only for cards other than the
		        // base.
		        if (this.baseCardInfo.UserCard.id != controller.UserCard.id)
		        {
		        	isReqestTextureShoot = true;

		        	if (this.IsLimitBreak(controller.UserCard, controller.MasterCard))
		        	{
	            		controller.IconCondition.IsLimit = true;
			        }

                    if (this.IsNewVoice(controller.UserCard, controller.MasterCard))
                    {
                        controller.IconCondition.IsNewVoice = true;
                    }
		        }

                if (isReqestTextureShoot)
                {
                    controller.RequestTexutreShooting();
                }
			});
			this.UpdateBaseChangeButton();
		}

		/// <summary>
		/// Clicking the base goes back to base selection. Any other eligible card is toggled in or
		/// out of the material list, and additions stop at LimitSelect.
		/// </summary>
		private void OnClickCardThumnbailMaterialSelect(CardThumbnailBaseController cardThumbnail)
		{
			if (cardThumbnail.UserCard.id == this.baseCardInfo.UserCard.id)
			{
				this.OnClickBaseChangeButton();
                Cri.Sound.Instance.Play(new Cri.Sound.PlayInfoSystemSe((int)Cri.Sound.CueSheetSystem.SystemSe.Decision), false);
				return;
			}
			
			if (!this.IsSelectMaterial(cardThumbnail.UserCard))
            {
            	return;
            }

            CardInfo card = this.SelectMaterialCardInfoList.Find(info => info.UserCard != null && info.UserCard.id == cardThumbnail.UserCard.id);
            if (card != null)
            {
            	this.SelectMaterialCardInfoList.Remove(card);
            	cardThumbnail.RequestTexutreShooting(0);
                // UpdateCondition runs before the nodes are recomputed because it refreshes
                // IsSelectLimitBreak and IsSelectNewVoice, which IsSelectMaterial reads.
                this.baseCardParts.UpdateCondition(this.SelectMaterialCardInfoList, this.IsSelectNewVoiceMaterial);

				this.listWindow.ActionNodeAll((listnode) =>
				{
					CardThumbnailCardController controller = listnode.GetComponent<CardThumbnailCardController>();

					if (controller == null || controller.UserCard == null)
					{
						return;
					}

				    controller.IconCondition.IsEnableSelect = this.IsSelectMaterial(controller.UserCard);
                    controller.RequestTexutreShooting();
				});
            }
            else if (this.SelectMaterialCardInfoList.Count < MemberTraningController.LimitSelect )
            {
	            this.SelectMaterialCardInfoList.Add(new CardInfo(cardThumbnail.UserCard));
                cardThumbnail.RequestTexutreShooting();
                this.baseCardParts.UpdateCondition(this.SelectMaterialCardInfoList, this.IsSelectNewVoiceMaterial);

				this.listWindow.ActionNodeAll((listnode) =>
				{
					CardThumbnailCardController controller = listnode.GetComponent<CardThumbnailCardController>();

					if (controller == null || controller.UserCard == null)
					{
						return;
					}

				    controller.IconCondition.IsEnableSelect = this.IsSelectMaterial(controller.UserCard);
                    controller.RequestTexutreShooting();
				});
            }
            
            Cri.Sound.Instance.Play(new Cri.Sound.PlayInfoSystemSe((int)Cri.Sound.CueSheetSystem.SystemSe.Decision), false);
            this.UpdateTraningButton(true);
		}

		/// <summary>
		/// Called by the list window when it sets up a thumbnail. It sets the selectable flag for
		/// the current state and then the base, check-number and limit markers.
		/// </summary>
		private void OnSetCardThumnbail(CardThumbnailBaseController cardThumbnail)
		{
			cardThumbnail.IconCondition.IsEnableSelect = true;

			switch (this.state)
			{
				case MemberTraningController.State.BaseSelect:
            		cardThumbnail.IconCondition.IsEnableSelect = this.IsSelectBase(cardThumbnail.UserCard);
				break;
				
				case MemberTraningController.State.MaterialSelect:
            		cardThumbnail.IconCondition.IsEnableSelect = this.IsSelectMaterial(cardThumbnail.UserCard);
				break;
			}

			cardThumbnail.IconCondition.IsUnit = CardService.IsUnitEdit(cardThumbnail.UserCard.id);
			
			if (this.baseCardInfo == null)
			{
				cardThumbnail.IconCondition.IsCheckCountParts = false;
                cardThumbnail.IconCondition.CheckCountNumber = 0;
                cardThumbnail.IconCondition.IsBasing = false;
                cardThumbnail.IconCondition.IsLimit = false;
                return;
			}

            if (this.baseCardInfo.UserCard.id == cardThumbnail.UserCard.id)
            {
            	cardThumbnail.IconCondition.IsBasing = true;
            	return;
            }
	        // Check numbers are 1-based positions in the selection list.
	        for (int i = 0; i < this.SelectMaterialCardInfoList.Count; i++)
	        {
	        	CardInfo info = this.SelectMaterialCardInfoList[i];

	        	if (info.UserCard.id == cardThumbnail.UserCard.id)
	        	{
					cardThumbnail.IconCondition.IsCheckCountParts = true;
					cardThumbnail.IconCondition.CheckCountNumber = i + 1;
	        	}
	        }

        	// Cards sharing the base's card_id are marked as limit-break candidates.
        	if (this.baseCardInfo.UserCard.card_id == cardThumbnail.UserCard.card_id)
        	{
                cardThumbnail.IconCondition.IsLimit = true;
        	}
		}

		/// <summary>
		/// Icon counterpart of OnSetCardThumnbail: it sets the basing, check-count, editing,
		/// limit-break and new-voice parts.
		/// </summary>
		public void OnSetThumbnailIconParts(ThumbnailIconController thumbnail)
		{
            thumbnail.EnableBasingParts(this.baseCardInfo != null && thumbnail.UserCard.id == this.baseCardInfo.UserCard.id);
            thumbnail.EnableCheckCountParts(false, 0);
			
			for (int i = 0; i < this.SelectMaterialCardInfoList.Count; i++)
	        {
	        	CardInfo info = this.SelectMaterialCardInfoList[i];
	        	
	        	if (info.UserCard.id == thumbnail.UserCard.id)
	        	{
					thumbnail.EnableCheckCountParts(true, i + 1);	
	        	}
	        }

	        // The editing marker is shown for cards used in a unit, except the current base.
	        thumbnail.EnableEditing(CardService.IsUnitEdit(thumbnail.UserCard.id) 
	        	&& (this.baseCardInfo == null || !(thumbnail.UserCard.id == this.baseCardInfo.UserCard.id)));

			if (this.baseCardInfo == null || this.baseCardInfo.UserCard.id == thumbnail.UserCard.id)
			{
				return;
			}

	      	thumbnail.EnableLimitBreak(this.IsLimitBreak(thumbnail.UserCard, thumbnail.MasterCard));

			thumbnail.EnableNewVoice(this.IsNewVoice(thumbnail.UserCard, thumbnail.MasterCard));
		}

		/// <summary>
		/// In BaseSelect only cards whose master member_id is non-zero are listed; otherwise the
		/// whole snapshot is listed. When the window is refreshed, the current scroll position is
		/// kept.
		/// </summary>
		public List<Dorvatro.Card> UpdateCardList(bool isUpdateListWiondow)
		{
            if(this.state == State.BaseSelect)
            {
			    this.unitCardList = this.unitCardListOrg.FindAll(c => MasterUtil.GetCardMaster(c).member_id != 0);
            }
            else
            {
			    this.unitCardList = this.unitCardListOrg;
            }

		    Vector2 anchoredPosition = this.listWindow.GetContentPosition();
            SortFilterButtonController.SortFilterData.SaveData savedSettingData = this.cardlistButtonContller.SettingData.savedata;
            List<Dorvatro.Card> sortedUnitCardList = Dialog.SortFilterDialog.SortList(this.unitCardList, savedSettingData.order, savedSettingData.setting);

            if (isUpdateListWiondow)
            {
	            this.listWindow.SetUnitList(sortedUnitCardList, savedSettingData.setting.sortType);
	            this.listWindow.MoveToTargetPosition(anchoredPosition);
            }

            return sortedUnitCardList;
		}

		/// <summary>
		/// Decides whether a card should show the limit-break marker. Selected limit-break
		/// materials are counted in selection order, and once the base rank plus that count reaches
		/// 4, only the earliest selected ones that still fit stay marked.
		/// </summary>
		private bool IsLimitBreak(Dorvatro.Card userCard, Quanonia.Card masterCard)
		{
			if (!this.IsLimitBreakMaterial(masterCard))
			{
				return false;
			}

			if (this.baseCardInfo == null || this.baseCardInfo.UserCard.limitbreak_rank >= LimitBrakeMax)
			{
				return false;
			}

			bool isSelected = false;
			int countMaterial = 0;
			int indexSelected = -1;

        	foreach (CardInfo info in this.SelectMaterialCardInfoList)
        	{
                if (this.IsLimitBreakMaterial(info.MasterCard))
			    {
        			if (info.UserCard.id == userCard.id)
		      		{
				      	isSelected = true;
				      	indexSelected = countMaterial;
		      		}
		      		++countMaterial;
			    }
      		}

      		// Example: rank 2 with three limit-break materials selected makes 2 + 3 ≥ 4. The
      		// material at index 0 (2 < 4) and the one at index 1 (3 < 4) stay marked, the one at
      		// index 2 (4 ≥ 4) does not, and unselected cards are not marked.
      		if (this.baseCardInfo.UserCard.limitbreak_rank + countMaterial >= LimitBrakeMax)
      		{
	            if (!isSelected || indexSelected + this.baseCardInfo.UserCard.limitbreak_rank >= LimitBrakeMax)
	      		{
	                return false;
	            }
      		}

			return true;
		}
		/// <summary>
		/// A card counts as limit-break material when it has the base's master id, or when it is
		/// type 1, the base accepts limit-break materials and the rarities match.
		/// </summary>
		private bool IsLimitBreakMaterial(Quanonia.Card masterCard)
		{
			return masterCard.id == this.baseCardInfo.MasterCard.id
			    || (masterCard.type == 1 && this.baseCardInfo.MasterCard.is_limitbreak_material != 0 && this.baseCardInfo.MasterCard.rarity == masterCard.rarity);
		}

        /// <summary>
        /// Decides whether a card should show the new-voice marker by replaying the selected
        /// materials in order on a copy of the base's voice tally. A selected card is marked only
        /// if it unlocks something when its turn comes.
        /// </summary>
        private bool IsNewVoice(Dorvatro.Card userCard, Quanonia.Card masterCard)
        {
            if (this.baseCardInfo.StatusCardVoice.CountInterludeExist == this.baseCardInfo.StatusCardVoice.CountInterludeGet)
            {
                return false;
            }

            // 0 means the card cannot supply any voice the base lacks.
            int newVoiceFlag = this.GetCardVoiceGetFlag(this.baseCardInfo, userCard, masterCard);
            if (newVoiceFlag == 0)
            {
                return false;
            }

            VoiceChecker vcMain = new VoiceChecker();
            vcMain.Count = this.baseCardInfo.StatusCardVoice.CountInterludeGet;
            vcMain.Flag = this.baseCardInfo.StatusCardVoice.FlagInterludeGet;
            vcMain.CountMax = this.baseCardInfo.StatusCardVoice.CountInterludeExist;
            vcMain.FlagMax = this.baseCardInfo.StatusCardVoice.FlagInterludeExist;

            bool isSelf;
            foreach (CardInfo info in this.SelectMaterialCardInfoList)
            {
                isSelf = info.UserCard.id == userCard.id;

                // A type 0 material with the base's card_id adds the voices it has. When the loop
                // reaches the candidate itself, the result is whether it added any.
                if (this.baseCardInfo.UserCard.card_id == info.UserCard.card_id && info.MasterCard.type == 0)
                {
                    if (this.CheckCardVoiceGetFlagNormal(vcMain, info.UserCard, info.MasterCard))
                    {
                        if (isSelf)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (isSelf)
                        {
                            return false;
                        }
                    }
                }
                else if (info.MasterCard.type == 4 && this.baseCardInfo.MasterCard.rarity == masterCard.rarity)
                {
                    ++vcMain.Count;
                    if (isSelf)
                    {
                        return true;
                    }
                }

                // Once the tally reaches the number of existing voices, neither this card nor any
                // later one can unlock more.
                if (vcMain.Count >= vcMain.CountMax)
                {
                    return false;
                }
            }

            // For cards not in the list: Flag XOR FlagMax gives the voices still missing, masked
            // by what the candidate could supply. Example: FlagMax 31 and Flag 3 leave 28; a
            // candidate flag of 4 gives 4 > 0, so the result is true.
            return ((vcMain.Flag ^ vcMain.FlagMax) & newVoiceFlag) > 0;
        }

        /// <summary>
        /// Runs the same replay over all the selected materials and reports whether any voice would
        /// still be missing afterwards. UpdateCondition stores the result as IsSelectNewVoice.
        /// </summary>
        public bool IsSelectNewVoiceMaterial()
        {
            if (this.baseCardInfo.StatusCardVoice.CountInterludeExist == this.baseCardInfo.StatusCardVoice.CountInterludeGet)
            {
                return false;
            }

            VoiceChecker vcMain = new VoiceChecker();
            vcMain.Count = this.baseCardInfo.StatusCardVoice.CountInterludeGet;
            vcMain.Flag = this.baseCardInfo.StatusCardVoice.FlagInterludeGet;
            vcMain.CountMax = this.baseCardInfo.StatusCardVoice.CountInterludeExist;
            vcMain.FlagMax = this.baseCardInfo.StatusCardVoice.FlagInterludeExist;

            foreach (CardInfo info in this.SelectMaterialCardInfoList)
            {
                if (this.baseCardInfo.UserCard.card_id == info.UserCard.card_id && info.MasterCard.type == 0)
                {
                    this.CheckCardVoiceGetFlagNormal(vcMain, info.UserCard, info.MasterCard);
                }
                else if (info.MasterCard.type == 4 && this.baseCardInfo.MasterCard.rarity == info.MasterCard.rarity)
                {
                    ++vcMain.Count;
                }

                if (vcMain.Count >= vcMain.CountMax)
                {
                    return false;
                }
            }

            return (vcMain.Flag ^ vcMain.FlagMax) > 0;
        }

        /// <summary>
        /// Picks the voice mask rule by material kind: per-voice for type 0 cards sharing the
        /// base's card_id, lowest-missing for same-rarity type 4 cards, and 0 for everything else.
        /// </summary>
        private int GetCardVoiceGetFlag(CardInfo checkCardInfo, Dorvatro.Card userCard, Quanonia.Card masterCard)
        {
            if (this.baseCardInfo.UserCard.card_id == userCard.card_id && masterCard.type == 0)
            {
                return this.GetCardVoiceGetFlagNormal(checkCardInfo, userCard, masterCard);
            }
            else if (masterCard.type == 4 && this.baseCardInfo.MasterCard.rarity == masterCard.rarity)
            {
                return this.GetCardVoiceGetFlagVoiceMaterial(checkCardInfo, userCard, masterCard);
            }

            return 0;
        }

        /// <summary>
        /// For each of the five voices the material has obtained, adds that bit to the tally if the
        /// bit is missing and the cap is not reached. It returns true if any bit was added, and it
        /// changes the checker it is given.
        /// </summary>
        private bool CheckCardVoiceGetFlagNormal(VoiceChecker checker, Dorvatro.Card userCard, Quanonia.Card masterCard)
        {
            if (checker.Count >= checker.CountMax)
            {
                return false;
            }

            bool ret = false;
            CardVoiceStatus voiceStateCheck = MasterUtil.GetCardVoiceStatus(userCard, masterCard);
            System.Action<bool, int> func = (isGet, checkFlag) =>
            {
                if (isGet && checker.Count < checker.CountMax)
                {
                    if ((checker.Flag & checkFlag) == 0)
                    {
                        ++checker.Count;
                        checker.Flag += checkFlag;

                        ret = true;
                    }
                }
            };

            func(voiceStateCheck.isGetVocie1, 1);
            func(voiceStateCheck.isGetVocie2, 2);
            func(voiceStateCheck.isGetVocie3, 4);
            func(voiceStateCheck.isGetVocie4, 8);
            func(voiceStateCheck.isGetVocie5, 16);

            return ret;
        }

        /// <summary>
        /// Bitmask of the voices that exist on the base, that the base lacks and that the material
        /// has obtained. Bits 0 to 4 give values 1 to 16.
        /// </summary>
        private int GetCardVoiceGetFlagNormal(CardInfo checkCardInfo, Dorvatro.Card userCard, Quanonia.Card masterCard)
        {
            CardVoiceStatus voiceState = checkCardInfo.StatusCardVoice;
            int checkFlag = 0;
            System.Func<bool, bool, bool, int, int> func = (isEnable, isGetBase, isGetEnable, retBit) =>
            {
                return (isEnable && !isGetBase && isGetEnable) ? (1 << retBit) : 0;
            };

            CardVoiceStatus voiceStateCheck = MasterUtil.GetCardVoiceStatus(userCard, masterCard);

            checkFlag += func(voiceState.isExistsVoice1, voiceState.isGetVocie1, voiceStateCheck.isGetVocie1, 0);
            checkFlag += func(voiceState.isExistsVoice2, voiceState.isGetVocie2, voiceStateCheck.isGetVocie2, 1);
            checkFlag += func(voiceState.isExistsVoice3, voiceState.isGetVocie3, voiceStateCheck.isGetVocie3, 2);
            checkFlag += func(voiceState.isExistsVoice4, voiceState.isGetVocie4, voiceStateCheck.isGetVocie4, 3);
            checkFlag += func(voiceState.isExistsVoice5, voiceState.isGetVocie5, voiceStateCheck.isGetVocie5, 4);

            return checkFlag;
        }

        /// <summary>
        /// Returns only the lowest voice the base lacks, because a type 4 material is counted as
        /// one voice.
        /// </summary>
        private int GetCardVoiceGetFlagVoiceMaterial(CardInfo checkCardInfo, Dorvatro.Card userCard, Quanonia.Card masterCard)
        {
            CardVoiceStatus voiceState = checkCardInfo.StatusCardVoice;

            if (voiceState.isExistsVoice1 && !voiceState.isGetVocie1)
            {
                return 1;
            }

            if (voiceState.isExistsVoice2 && !voiceState.isGetVocie2)
            {
                return 2;
            }

            if (voiceState.isExistsVoice3 && !voiceState.isGetVocie3)
            {
                return 4;
            }

            if (voiceState.isExistsVoice4 && !voiceState.isGetVocie4)
            {
                return 8;
            }

            if (voiceState.isExistsVoice5 && !voiceState.isGetVocie5)
            {
                return 16;
            }

            return 0;
        }

        /// <summary>
        /// Only cards whose master type is 0 can be a base. Cards with no master row are rejected.
        /// </summary>
        private bool IsSelectBase(Dorvatro.Card card)
        {
        	Quanonia.Card masterCard = MasterUtil.GetCardMaster(card);
        	if (masterCard == null || masterCard.type != 0)
        	{
        		return false;
        	}
        	return true;
        }
		
		/// <summary>
		/// The checks run in order: the base itself, protected cards and unit members are never
		/// selectable. Already-selected cards skip the cap, type 1 and type 4 checks, so they stay
		/// clickable for deselection.
		/// </summary>
		private bool IsSelectMaterial(Dorvatro.Card card)
		{
	        if (this.baseCardInfo == null || card.id == this.baseCardInfo.UserCard.id)
	        {
	        	return false;
	        }

	        if (card.protect != 0)
        	{
        		return false;
        	}

        	if(CardService.IsUnitEdit(card.id))
        	{
        		return false;
        	}

			if (this.SelectMaterialCardInfoList.Count >= LimitSelect && this.SelectMaterialCardInfoList.Find(cardinfo => cardinfo.UserCard.id == card.id) == null)
			{
				return false;
			}

        	Quanonia.Card masterCard = MasterUtil.GetCardMaster(card);
        	
        	if (masterCard.type == 1 && this.SelectMaterialCardInfoList.Find(cardinfo => cardinfo.UserCard.id == card.id) == null)
        	{
	            if(this.baseCardInfo.MasterCard.is_limitbreak_material == 0 || this.baseCardInfo.MasterCard.rarity != masterCard.rarity || !this.baseCardParts.IsSelectLimitBreak)
	            {
	            	return false;
	            }
        	}
			
			if (masterCard.type == 4 && this.SelectMaterialCardInfoList.Find(cardinfo => cardinfo.UserCard.id == card.id) == null)
			{
				if (this.baseCardInfo.MasterCard.rarity != masterCard.rarity || !this.baseCardParts.IsSelectNewVoice)
				{
					return false;	
				}
			}

            // Type 3 materials need a base with an active skill.
            if (masterCard.type == 3 && this.baseCardInfo.MasterProperty.active_skill_id == 0)
            {
                return false;
            }

	        return true;
		}

        /// <summary>
        /// Leaf cost: N * level^M * material count, reduced by B percent and scaled by 1/100, then
        /// floored. Example: N = 100, M = 1, level 10 and 3 materials give 3000; B = 20 gives 3000
        /// * 80 * 0.01 = 2400.
        /// </summary>
        private int CalcTraningCost()
        {
        	if (this.baseCardInfo == null || this.IsTutorial)
        	{
        		return 0;	
        	}

			float totalTraningCost = (this.traningCostN
						   		     * Mathf.Pow((float)this.baseCardInfo.UserCard.level, (float)this.traningCostM)
						   		     * this.SelectMaterialCardInfoList.Count);
			totalTraningCost = totalTraningCost * (100.0f - this.traningCostB) * (100.0f / 10000.0f);

			return Mathf.FloorToInt(totalTraningCost);
        }

        /// <summary>
        /// A zero cost with materials selected, as during the tutorial, is set through
        /// SetCostDirect. The button is enabled only when isEnable is true, the user has enough
        /// leaf and at least one material is selected.
        /// </summary>
        private void UpdateTraningButton(bool isEnable)
        {
        	int cost = this.CalcTraningCost();

            if (cost == 0 && this.SelectMaterialCardInfoList.Count > 0)
            {
           	    this.cardlistButtonContller.CostConfrm.SetCostDirect(cost);
            }
            else
            {
                this.cardlistButtonContller.CostConfrm.SetCost(cost);
            }

            this.cardlistButtonContller.CostConfrm.UpdateCondition(isEnable 
            	&& cost <= (int)UserService.StoredData.user.leaf 
            	&& this.SelectMaterialCardInfoList.Count > 0 );
        }

        /// <summary>
        /// The base change button is usable only while a base exists, and the guide line switches
        /// between the base and material prompts to match.
        /// </summary>
        private void UpdateBaseChangeButton()
        {
        	if (this.baseCardInfo == null)
        	{
        		this.buttonBaseChange.interactable = false;
                this.locMidleGuideLine.Term = LabelMiddleGuideLineBase;
        	}
        	else
        	{
        		this.buttonBaseChange.interactable = true;
                this.locMidleGuideLine.Term = LabelMiddleGuideLineMaterial;
        	}
        }

        /// <summary>
        /// The last argument is true when the base is already at max level and the materials add no
        /// rank.
        /// </summary>
        public void OnClickTraningButton()
        {
        	this.windowCardRarityListController.InitializeTrainingDialog(this.CalcTraningCost()
        		, this.SelectMaterialCardInfoList.ConvertAll<Dorvatro.Card>(info => { return info.UserCard;}), this.RequestTraning, this.baseCardParts.IsBaseLevelMax && !this.baseCardParts.IsBaseLimitBreak);
        }

        /// <summary>
        /// Writes the default sort into the saved settings object in place, then closes the
        /// training dialog if it is open.
        /// </summary>
        public void CloseTraningDialogWindowTutorial()
        {
            var savedSettingData = this.cardlistButtonContller.SettingData.savedata;
            savedSettingData.setting.sortType = Dialog.SortFilterDialog.SortType.LabelLvOrder;
            savedSettingData.order = false;
            if (this.windowCardRarityListController.gameObject.activeSelf)
            {
            	this.windowCardRarityListController.CloseDialog();
            }
        }

        /// <summary>
        /// The state is set before UpdateCardList so the member filter applies. Clearing
        /// baseCardInfo blanks the panel, and every node then gets its base-selection flag.
        /// </summary>
        public void OnClickBaseChangeButton()
        {
        	this.state = MemberTraningController.State.BaseSelect;
        	this.baseCardInfo = null;
        	this.SelectMaterialCardInfoList.Clear();
			
			this.UpdateCardList(true);

			this.listWindow.ActionNodeAll((listnode) =>
            {
                CardThumbnailCardController controller = listnode.GetComponent<CardThumbnailCardController>();

                if (controller == null || controller.UserCard == null)
                {
                    return;
                }

            	controller.IconCondition.IsEnableSelect = this.IsSelectBase(controller.UserCard);
            	controller.RequestTexutreShooting(0);
            });	

			this.UpdateBaseChangeButton();

			this.UpdateTraningButton(false);
        }

        /// <summary>
        /// The base thumbnail acts as a shortcut back to base selection, but only while materials
        /// are being chosen.
        /// </summary>
        public void OnClickBaseThumbnail(CardThumbnailBaseController thumbnail)
        {
        	if (this.state == MemberTraningController.State.MaterialSelect)
        	{
				this.OnClickBaseChangeButton();
                Cri.Sound.Instance.Play(new Cri.Sound.PlayInfoSystemSe((int)Cri.Sound.CueSheetSystem.SystemSe.Decision), false);
        	}
        }

		/// <summary>
		/// Runs StartTraning through the BackKeyEvent click-ignore wrapper, tied to this
		/// component's lifetime with AddTo.
		/// </summary>
		public void RequestTraning()
		{
			this.StartCoroutine(BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(this.StartTraning).AddTo(this));
		}

        /// <summary>
        /// Reuses the existing snapshot object if there is one and overwrites every field, so
        /// nothing from an earlier visit survives.
        /// </summary>
        private void MakeStoredData()
        {
        	if (MySceneModel.TraningData == null)
        	{	
        		MySceneModel.TraningData = new MemberTraningController.RestoreData();
        	}
        	MemberTraningController.RestoreData data = MySceneModel.TraningData;

			data.AnchoredPosition = this.listWindow.Deacitve();
            data.ControllerState = this.state;
            data.BaseCardId = this.baseCardInfo != null ? this.baseCardInfo.UserCard.id : 0;

            data.MaterialCardIdList.Clear();
        	foreach(CardInfo info in this.SelectMaterialCardInfoList)
        	{
        		data.MaterialCardIdList.Add(info.UserCard.id);
        	}

        	data.IsTraning = this.IsTraning;
        	data.IsDetail = this.IsDetail;
        }

		/// <summary>
		/// Posts the enhance request with the interaction mask on, then collects the base card's
		/// M-size image plus one image per picture index in the result. Images not yet downloaded
		/// are queued and awaited behind the download indicator before the strengthening scene is
		/// set up.
		/// </summary>
		public IEnumerator StartTraning()
		{
			SharedInteractableMask.MaskOn(InteractableMask.HeaderAndFooter);
			yield return CardService.RequestPostEnhance(this.baseCardInfo.UserCard.id, SelectMaterialCardInfoList.Select(d => d.UserCard.id.ToString()).ToArray());
			SharedInteractableMask.MaskOff(InteractableMask.HeaderAndFooter);

			bool isDLIndicator = false;
			List<string> filenames = new List<string>();
			filenames.Add(MasterUtil.GetCardFileName(CardSize.M, this.baseCardInfo.UserCard));
			foreach (long param in CardService.EnhancementResult.picture)
			{
				filenames.Add(MasterUtil.GetCardFileName(CardSize.M, this.baseCardInfo.UserCard, (CardResourceIndex)param));
			}

			var option = AsyncLoadingManager.Option.NextScene | AsyncLoadingManager.Option.AddDLIndicator;

			foreach (string param in filenames)
			{
				if (!Storage.Instance.IsDownloaded(param))
				{
					SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
						int.MinValue,
						AsyncLoadingManager.Category.AssetBundle,
						param,
						param,
						option);
					isDLIndicator = true;
				}
			}

			// The indicator and its mask are used only when at least one image was queued.
			if (isDLIndicator)
			{
				DLIndicatorManager.Create();
				DLIndicatorManager.Instance.Open(
					false,
					false,
					LoadingBarGroupController.DispMode.Downloading
				);

				SharedInteractableMask.MaskOn(InteractableMask.DLIndicator);
				yield return new WaitUntil(() => DLIndicatorManager.Instance.IsFinish());
				SharedInteractableMask.MaskOff(InteractableMask.DLIndicator);

				DLIndicatorManager.Instance.Close();
				DLIndicatorManager.Destroy();
			}

			// Setting IsDone last, after the next scene and jump argument, starts the transition
			// with everything in place.
			MemberSceneManager.Instance.IsSaveStoredData = true;

			Strengthening.StrengtheningSceneModel arg = new Strengthening.StrengtheningSceneModel();
			arg.BaseCardId = this.baseCardInfo.UserCard.id;

            SingletonBehaviour<MenuResourceManager>.Instance.OnUpdateActiveUnit();

			MemberSceneManager.Instance.SetNextScene("strengthening", null, false);
            MemberSceneManager.Instance.SetJumpArg(arg);
            MemberSceneManager.Instance.IsDone = true;

			this.IsTraning = true;
		}

		/// <summary>
		/// Forces the saved sort settings and inserts two dummy cards at the front of the snapshot
		/// list, then switches on tutorial mode. If either master card is missing, it returns
		/// before changing the list.
		/// </summary>
		public void SetTutorialCard(long cardId1, long cardId2)
		{
            var savedSettingData = this.cardlistButtonContller.SettingData.savedata;

            savedSettingData.setting.sortType = Dialog.SortFilterDialog.SortType.LabelGetTheOrder;
            savedSettingData.order = false;

            this.cardlistButtonContller.Sort.UpdateSortType(savedSettingData.setting.sortType);
            this.cardlistButtonContller.DownOrder.UpdateOrder(savedSettingData.order);

            var sortList = Dialog.SortFilterDialog.SortList(this.unitCardList, savedSettingData.order, savedSettingData.setting);

			Dorvatro.Card dummyCard1 = this.CreateTutorialCard(cardId1);
			Dorvatro.Card dummyCard2 = this.CreateTutorialCard(cardId2);

			if (dummyCard1 == null || dummyCard2 == null)
			{
				return;
			}

			// Fixed ids keep the two dummy cards distinct in the list. SetTutorialCardAfter reuses
			// the same pair.
			dummyCard1.id = 9223372036854775806;
			dummyCard2.id = 9223372036854775805;
			this.unitCardListOrg.Insert(0, dummyCard1);
			this.unitCardListOrg.Insert(1, dummyCard2);

			this.UpdateCardList(true);
			this.IsTutorial = true;
		}

		/// <summary>
		/// Builds the after-training tutorial state. The first dummy card gets the exp it would
		/// gain from the second as a material, bonuses included, and its level is advanced to
		/// match. The third card takes the second slot.
		/// </summary>
		public void SetTutorialCardAfter(long cardId1, long cardId2, long cardId3)
		{
            var savedSettingData = this.cardlistButtonContller.SettingData.savedata;

            savedSettingData.setting.sortType = Dialog.SortFilterDialog.SortType.LabelGetTheOrder;
            savedSettingData.order = false;

            this.cardlistButtonContller.Sort.UpdateSortType(savedSettingData.setting.sortType);
            this.cardlistButtonContller.DownOrder.UpdateOrder(savedSettingData.order);

            var sortList = Dialog.SortFilterDialog.SortList(this.unitCardList, savedSettingData.order, savedSettingData.setting);

			Dorvatro.Card dummyCard1 = this.CreateTutorialCard(cardId1);
			Dorvatro.Card dummyCard2 = this.CreateTutorialCard(cardId2);
			Dorvatro.Card dummyCard3 = this.CreateTutorialCard(cardId3);

			if (dummyCard1 == null || dummyCard2 == null || dummyCard3 == null)
			{
				return;
			}

			CardInfo card1 = new CardInfo(dummyCard1);
			CardInfo card2 = new CardInfo(dummyCard2);
			List<Quanonia.LevelGrowth> listLevelGrowth = MasterUtil.GetCardLevelGrowthList(card1.MasterCard);
			dummyCard1.exp = (long) (this.baseCardParts.CalcCardExpBouns(card1, card2));
			long level = dummyCard1.level;

			long totalExp = listLevelGrowth.Where(d => d.level < level)
                                              .Sum(d => d.value);

			Quanonia.LevelGrowth levelExquanoNia = listLevelGrowth.Find(d => d.level == level);
            long currentExp = dummyCard1.exp - totalExp;

            // Same level walk as UpdateCondition. For example, 130 exp with rows L1 = 100 and L2 =
            // 150 ends at level 2 with 30 exp left over.
            while (levelExquanoNia.value <= currentExp)
            {
                currentExp -= levelExquanoNia.value;
                level++;

                levelExquanoNia = listLevelGrowth.Find(d => d.level == level);
            }
            dummyCard1.level = level;

			dummyCard1.id = 9223372036854775806;
			dummyCard3.id = 9223372036854775805;
			this.unitCardListOrg.Insert(0, dummyCard1);
			this.unitCardListOrg.Insert(1, dummyCard3);

			this.UpdateCardList(true);
			this.IsTutorial = true;
		}

		/// <summary>
		/// Builds a level 1 card from a master id, or returns null and logs when the master is
		/// missing. The property id is set only if the master has a property row.
		/// </summary>
		private Dorvatro.Card CreateTutorialCard(long cardId)
		{
			Quanonia.Card masterCard = MasterUtil.GetCardMaster(cardId);
			if (masterCard == null)
            {
                Debug.Log(" CreateDummyCard CardId missing " + cardId);
                return null;
            }

            Quanonia.CardProperty masterProperty = MasterUtil.GetCardPropertyFromCard(masterCard);

            Dorvatro.Card card = new Dorvatro.Card();
            card.card_id = masterCard.id;

            if (masterProperty != null)
            {
                card.card_property_id = masterProperty.id;
            }
            
            card.resource_idx = 1;
            card.active_skill_level = 1;
            card.level = 1;

            card.uid = 0;

			return card;
		}
	} // end MemberTraningController

} // end Assets.Scripts.Application.Menu.Member
