/*
 * Builds and runs a card detail panel with parameter, photo, voice and card story pages, plus a
 * page for using awakening items. All of these are switched by one integer state machine keyed by
 * Page. Create instantiates the panel from MenuResourceManager and keeps it in static fields. Open
 * then fills plain data lists from master and user data, instantiates one prefab per list entry,
 * wires the entries into the UI, registers enter and exit callbacks for each page and requests the
 * first page. Update advances the state machine each frame, and LateUpdate scrolls the story list
 * once node heights are known. RestoreData carries the page and scroll position across a jump to a
 * story scene, and Close clears the loading queues, exits the current page and destroys the
 * created objects with the clone.
 */
namespace Assets.Scripts.Application.Menu.Common {
	using Assets.Scripts.Application;
	using Assets.Scripts.Application.AsyncLoading;
	using Assets.Scripts.Application.Cri;
	using Assets.Scripts.Application.DesignPattern;
	using Assets.Scripts.Application.Dialog;
	using Assets.Scripts.Application.GameMain;
	using Assets.Scripts.Application.Interactions;
	using Assets.Scripts.Application.Menu.Icon;
	using Assets.Scripts.Application.Scene;
	using Assets.Scripts.Application.Service;
	using Assets.Scripts.Application.Transision;
	using Assets.Scripts.Application.UI;
	using Assets.Scripts.Application.Util;
	using I2.Loc;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using UniRx;
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.UI;

	/// <summary>
	/// Only one panel is live at a time. InstantiatePrefab, SetupAwakeningChange and
	/// DestroyInstance reach the panel root through the static clone, and CreateCardThumbnail
	/// passes the static instance.
	/// </summary>
	public class CardDetailsStatusManager : MonoBehaviour {
		/// <summary>
		/// Set by Create and cleared by Destroy. While it is non-null, Update keeps ticking the
		/// state machine.
		/// </summary>
		private static CardDetailsStatusManager instance;
		/// <summary>
		/// Root GameObject instantiated by Create. DestroyInstance destroys it, which also removes
		/// every child parented under it.
		/// </summary>
		private static GameObject clone;
		/// <summary>
		/// The prefab fields are instantiated in InstantiatePrefab, either once or once per data
		/// entry. The object fields that follow are parts of the panel that the page callbacks
		/// show, hide or fill.
		/// </summary>
		[SerializeField]
		private GameObject prefabBonusUtilitySimpleListNode;
		[SerializeField]
		private GameObject prefabSkillVoiceListNode;
		[SerializeField]
		private GameObject prefabPhotoCardListNode;
		[SerializeField]
		private GameObject prefabSkillIconNode;
		[SerializeField]
		private GameObject prefabAwakeningMeter;
		[SerializeField]
		private GameObject prefabKiramekiBranch;
		[SerializeField]
		private GameObject prefabTokimekiBranch;
		[SerializeField]
		private GameObject prefabCardStoryListNode;
		[SerializeField]
		private GameObject prefabBottomReturnBtn;
		[SerializeField]
		private GameObject prefabAwakeningCardGroup;
		[SerializeField]
		private GameObject prefabAwakeningUseItemGroup;
		[SerializeField]
		private GameObject prefabItemListNode;
		/// <summary>
		/// The four window bases are the bodies of the Parameter, Photo, Voice and CardStory pages.
		/// Each Enable*Page method turns one on and the other three off.
		/// </summary>
		[SerializeField]
		private GameObject objectWindowBase01;
		[SerializeField]
		private GameObject objectSkillGroup;
		[SerializeField]
		private GameObject objectSkillGroupActive;
		[SerializeField]
		private GameObject objectSkillGroupNoSkill;
		[SerializeField]
		private GameObject objectBonusGroup;
		[SerializeField]
		private GameObject objectBonusGroupActive;
		[SerializeField]
		private GameObject objectBonusGroupNoSkill;
		[SerializeField]
		private Image imageScore;
		[SerializeField]
		private Text textScore;
		/// <summary>
		/// Applied to the current, slash and max level texts and to their outlines, but only when
		/// the card's level equals its max level.
		/// </summary>
		[SerializeField]
		private Color colorMaxLevelText;
		[SerializeField]
		private Color colorMaxLevelTextOutline;
		[SerializeField]
		private Text textCurrentLevel;
		[SerializeField]
		private Outline outlineTextCurrentLevel;
		[SerializeField]
		private Text textSlashLevel;
		[SerializeField]
		private Outline outlineTextSlashLevel;
		[SerializeField]
		private Text textMaxLevel;
		[SerializeField]
		private Outline outlineTextMaxLevel;
		[SerializeField]
		private Slider sliderExpBar;
		[SerializeField]
		private GameObject objectExpBarMax;
		[SerializeField]
		private Text textLimitBreak;
		[SerializeField]
		private Text textSkillName;
		[SerializeField]
		private Text textSkillDescription;
		[SerializeField]
		private Text textSkillLevel;
		/// <summary>
		/// Parent for the passive skill rows. They are attached in SetupParameter, and only when
		/// the card has an active skill.
		/// </summary>
		[SerializeField]
		private GameObject objectBounsContent;
		[SerializeField]
		private Transform transformSkillIcon;
		[SerializeField]
		private UIButton buttonPassiveSkillDetails;
		[SerializeField]
		private GameObject objectWindowBase02;
		[SerializeField]
		private GameObject objectPhotoCardList;
		/// <summary>
		/// The eight slot objects are hidden in SetupPhoto and serve only as position markers for
		/// the instantiated photo nodes, which matches PhotoCardListNode.
		/// </summary>
		[SerializeField]
		private GameObject objectPhotoCard1;
		[SerializeField]
		private GameObject objectPhotoCard2;
		[SerializeField]
		private GameObject objectPhotoCard3;
		[SerializeField]
		private GameObject objectPhotoCard4;
		[SerializeField]
		private GameObject objectPhotoCard5;
		[SerializeField]
		private GameObject objectPhotoCard6;
		[SerializeField]
		private GameObject objectPhotoCard7;
		[SerializeField]
		private GameObject objectPhotoCard8;
		[SerializeField]
		private Text textPhotoCollectNum;
		[SerializeField]
		private GameObject objectWindowBase03;
		[SerializeField]
		private GridLayoutGroup gridlayoutgroupVoiceList;
		[SerializeField]
		private Text textVoiceCollectNum;
		[SerializeField]
		private GameObject objectWindowBase04;
		[SerializeField]
		private GameObject objectAwakeningStatusGroup;
		[SerializeField]
		private GameObject objectAwakeningMeterBase;
		[SerializeField]
		private GameObject objectKiramekiBranchBase;
		[SerializeField]
		private GameObject objectTokimekiBranchBase;
		[SerializeField]
		private GameObject objectButtonChangeAwakening;
		[SerializeField]
		private UIButton buttonChangeAwakening;
		/// <summary>
		/// Content of the story scroll view. Its spacing and the stored node heights feed the
		/// scroll calculation in LateUpdate.
		/// </summary>
		[SerializeField]
		private VerticalLayoutGroup verticalLayoutGroupContentStoryList;
		[SerializeField]
		private ScrollRect scrollRectStoryList;
		[SerializeField]
		private GameObject objectHeadLineTitleGroup;
		[SerializeField]
		private UIButton closeButton;
		/// <summary>
		/// Hidden by Setup on every Open. Only EnableCardMaxInfo shows it again.
		/// </summary>
		[SerializeField]
		private GameObject objectLabelCardMaxInfo;

		/// <summary>
		/// Null until Create succeeds, and null again after Destroy.
		/// </summary>
		public static CardDetailsStatusManager Instance {
			get {
				return CardDetailsStatusManager.instance;
			}
		}

		/// <summary>
		/// Does nothing but log an error if MenuResourceManager or its panel template is missing,
		/// so in that case Instance stays as it was. A successful call replaces both static fields
		/// with a new instantiated panel.
		/// </summary>
		public static void Create() {
			if (MenuResourceManager.Instance == null) {
				UnityEngine.Debug.LogError("MenuResourceManager.Instance null...");
				return;
			}
			if (MenuResourceManager.Instance.cardDetailsStatusOrg == null) {
				UnityEngine.Debug.LogError("MenuResouceManager.Instance.cardDetailsStatusOrg null...");
				return;
			}

			CardDetailsStatusManager.clone = UnityEngine.Object.Instantiate(MenuResourceManager.Instance.cardDetailsStatusOrg);
			CardDetailsStatusManager.instance = CardDetailsStatusManager.clone.GetComponent<CardDetailsStatusManager>();
		}

		/// <summary>
		/// Clears only the static reference. The clone is destroyed by Close through
		/// DestroyInstance, and Update stops driving the state machine once this reference is null.
		/// </summary>
		public static void Destroy() {
			CardDetailsStatusManager.instance = null;
		}

		/// <summary>
		/// Overload used when returning from a story scene. The caller's RestoreData object is
		/// stored by reference, so MakeRestoreData later writes into that same object.
		/// </summary>
		public void Open(Dorvatro.Card userCard, Vector3 position, Transform parent, CardDetailsStatusManager.Page firstPage, ref RestoreData a_restoreData, System.Action a_actionExitSceneForPlayAdventure = null, System.Action<bool> a_actionParentNotActive = null, ManagerBase a_parentScene = null, GameObject a_root = null, GameObject camera = null) {
			var page = firstPage;
			this.restoreData = a_restoreData;
			// A restore record overrides firstPage with the saved page and brings back the saved
			// scroll position. For example, a saved page of 4 reopens on CardStory.
			if (this.restoreData.isEnable) {
				page = (CardDetailsStatusManager.Page)this.restoreData.page;
				this.cardStoryScrollYPosition = this.restoreData.cardStoryScrollYPosition;
				this.dispCardStoryMasterID = this.restoreData.dispCardStoryMasterID;
				// A non-zero story ID makes LateUpdate recompute the scroll position around that
				// story. With an ID of 0, the restored normalized position is applied instead,
				// through the check in SetupCardStory.
				if (this.dispCardStoryMasterID != 0) {
					this.isRequestFirstTimeCalculationStoryScrollYPosition = true;
				}
				// Consuming the record here means it restores only once, unless MakeRestoreData
				// sets it again.
				this.restoreData.isEnable = false;
			} else {
				// A fresh open always computes the initial scroll. With dispCardStoryMasterID
				// still 0, that targets the first unlocked new story.
				this.isRequestFirstTimeCalculationStoryScrollYPosition = true;
			}
			this.Open(userCard, position, parent, page, a_actionExitSceneForPlayAdventure, a_actionParentNotActive, a_parentScene, a_root, camera);
		}

		/// <summary>
		/// Main entry after Create. The callbacks and the parent scene stored here are used later
		/// by the story playback, shop jump and awakening pages.
		/// </summary>
		public void Open(Dorvatro.Card userCard, Vector3 position, Transform parent, CardDetailsStatusManager.Page firstPage, System.Action a_actionExitSceneForPlayAdventure = null, System.Action<bool> a_actionParentNotActive = null, ManagerBase a_parentScene = null, GameObject a_root = null, GameObject camera = null) {
			this.userCardData = userCard;
			this.actionExitSceneForPlayAdventure = a_actionExitSceneForPlayAdventure;
			this.actionParentNotActive = a_actionParentNotActive;
			this.parentScene = a_parentScene;
			this.root = a_root;
			this.cameraBase = camera;
			// The order is required. RebuildCardData fills the node lists, InstantiatePrefab
			// creates one GameObject per node, and Setup parents and fills those GameObjects, so
			// each step depends on the one before it.
			this.RebuildCardData();
			this.InstantiatePrefab(position, parent);
			this.Setup();
			// The clone is activated only after every page has been populated and all window bases
			// have been hidden by Setup.
			CardDetailsStatusManager.clone.SetActive(true);

			// Each page is registered under its Page value cast to int, and GetCurrentPage and
			// MakeRestoreData cast the state ID back. The second argument is an Action and the
			// third runs on entry. The fourth runs on exit, and its second parameter is the next
			// state, as the check in the AwakeningUseItem exit relies on.
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.None, null);
			// The four content pages share one pattern. Entering shows that page's window through
			// its Enable method with true. Leaving calls it with false, which hides all four
			// windows.
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.Parameter, null, (int b, int c) => { this.EnableParameterPage(true); }, (int c, int n) => { this.EnableParameterPage(false); });
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.Photo, null, (int b, int c) => { this.EnablePhotoPage(true); }, (int c, int n) => { this.EnablePhotoPage(false); });
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.Voice, null, (int b, int c) => { this.EnableVoicePage(true); }, (int c, int n) => { this.EnableVoicePage(false); });
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.CardStory, null, (int b, int c) => { this.EnableCardStoryPage(true); }, (int c, int n) => { this.EnableCardStoryPage(false); });
			// While on this page, the Action falls back to Parameter once
			// SkillBonusDetailsManager.Instance is null, that is, once the details panel has gone.
			// On entry, the details panel's canvas camera takes the parent canvas camera's depth
			// before it opens. On exit, CommonCardDetailsManager goes back to its Top state if it
			// exists.
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.PassiveSkillDetails, () => { if (SkillBonusDetailsManager.Instance == null) this.stateMachine.SetNext((int)CardDetailsStatusManager.Page.Parameter); }, (b, c) => { SkillBonusDetailsManager.Create(); SkillBonusDetailsManager.Instance.GetComponent<Canvas>().worldCamera.depth = parent.GetComponent<Canvas>().worldCamera.depth; SkillBonusDetailsManager.Instance.Open(this.userCardData); }, (c, n) => { if (CommonCardDetailsManager.Instance != null) CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.Top); });
			// The dialog pages have no callbacks. DispDialogPhotoNode and DispDialogVoiceNode
			// create the dialog, and its OK action switches back to the content page.
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.PhotoDialog, null);
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.VoiceDialog, null);
			// Entering builds the awakening change page, hides the parent through
			// actionParentNotActive and shows the header menu, the headline and the bottom return
			// button.
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.AwakeningUseItem, null, (b, c) => {
				this.EnableAwakenginChangePage(true);
				this.SetActiveParent(false);
				MenuResourceManager.Instance.SetEnableHeaderMenu(true);
				this.objectHeadLineTitleGroup.SetActive(true);
				this.controllerBottomReturnBtn.Enable(true);
			}, (c, n) => {
				// Moving to the confirmation dialog keeps the whole page up underneath it. Any
				// other next page, such as CardStory from the return button, tears the page down
				// and shows the parent again.
				if (n != (int)CardDetailsStatusManager.Page.AwakeningUseItemDialog) {
					this.controllerBottomReturnBtn.Enable(false);
					this.EnableAwakenginChangePage(false);
					this.SetActiveParent(true);
					MenuResourceManager.Instance.SetEnableHeaderMenu(false);
					this.objectHeadLineTitleGroup.SetActive(false);
				}
			});
			// The dialog is built from selectUseItem, which GotoNextItemUseConfirm sets before
			// switching here, with a use count of 1. Confirming moves on to the request page, and
			// cancelling returns to the item list.
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.AwakeningUseItemDialog, null, (b, c) => {
				DialogManager.CreateAwakeningItemUseDialog(this.userCardData, this.selectUseItem.masterItem, this.selectUseItem.itemQuantity, 1, () => { this.GotoNextItemUseRequest(); }, () => { this.stateMachine.SetNext((int)CardDetailsStatusManager.Page.AwakeningUseItem); });
			});
			// Starts the server request coroutine. It switches back to AwakeningUseItem when it
			// ends, and that re-entry rebuilds the item list with the new quantities.
			this.stateMachine.Register((int)CardDetailsStatusManager.Page.AwakeningUseItemRequest, null, (b, c) => {
				this.StartCoroutine(this.UpdateRequestUseItem());
			});

			// Requests the first page. Its enter callback runs through the state machine.
			this.stateMachine.SetNext((int)firstPage);
		}

		/// <summary>
		/// Leaves the panel. It clears all pending async loads and the data in the EXCLUSION_2
		/// queue, where SetupPhoto loads photo textures.
		/// </summary>
		public void Close() {
			AsyncLoadingManager.Instance.ClearAllRequest();
			AsyncLoadingManager.Instance.ClearLoadedData(LoadObject.LoadingQueueType.EXCLUSION_2);

			// Exits the current page so its exit callback runs, and only then destroys the
			// instances that the callback may still use.
			this.stateMachine.Exit();
			this.DestroyInstance();
		}

		/// <summary>
		/// Only requests the page through SetNext. The actual switch and its callbacks run through
		/// the state machine, which Update ticks.
		/// </summary>
		public void ChangePage(CardDetailsStatusManager.Page changePage) {
			this.stateMachine.SetNext((int)changePage);
		}

		/// <summary>
		/// The state ID is cast straight back to Page, so it only makes sense for the IDs
		/// registered in Open.
		/// </summary>
		public CardDetailsStatusManager.Page GetCurrentPage() {
			return (CardDetailsStatusManager.Page)this.stateMachine.StateID;
		}

		/// <summary>
		/// Counts story slots that are both unlocked and new, checking up to two slots per node.
		/// For example, a Normal node with an unlocked new story plus an Awakening node with one of
		/// its two stories unlocked and new gives 2. Branch nodes have both slots null and add
		/// nothing.
		/// </summary>
		public int GetNumCardStoryNewBadge() {
			int n = 0;

			foreach (var cardStoryNode in this.cardStatusData.cardStoryList) {
				for (int i = 0; i < 2; ++i) {
					if (cardStoryNode.storyData[i] != null) {
						if (cardStoryNode.storyData[i].isLock == false) {
							if (cardStoryNode.storyData[i].isNew == true) {
								n++;
							}
						}
					}
				}
			}

			return n;
		}

		/// <summary>
		/// Shows or hides the max info label, which Setup hides on every Open.
		/// </summary>
		public void EnableCardMaxInfo(bool isEnable) {
			this.objectLabelCardMaxInfo.SetActive(isEnable);
		}

		/// <summary>
		/// The state machine is ticked only while the static instance is set, so after Destroy the
		/// pages no longer change.
		/// </summary>
		private void Update() {
			if (CardDetailsStatusManager.instance != null) {
				this.stateMachine.Update();
			}
		}

		/// <summary>
		/// The scroll position runs in LateUpdate because SetupCardStory has already stored each
		/// node's height, and the scroll view is then set after this frame's Update logic.
		/// </summary>
		private void LateUpdate() {
			// Makes one pass to compute a normalized position that brings a target story row to
			// the top of the view.
			if (this.isRequestFirstTimeCalculationStoryScrollYPosition == true) {
				var rectTransform = this.scrollRectStoryList.transform as RectTransform;
				float spacing = this.verticalLayoutGroupContentStoryList.spacing;
				// The total content height is the sum of node heights plus one spacing per node.
				// For example, 5 nodes of 100 with a spacing of 10 give 550.
				float contentHeight = this.cardStatusData.cardStoryList.Sum(d => d.nodeHeight);
				contentHeight += this.verticalLayoutGroupContentStoryList.spacing * this.cardStatusData.cardStoryList.Count;
				// The scrollable distance is the content minus the view height. With a content of
				// 550 and a view of 300, it is 250, and a negative value means everything fits.
				float outsideHeight = contentHeight - rectTransform.sizeDelta.y;

				// With no target ID, this finds the first node holding an unlocked new story. With
				// a target ID, it finds the node whose story, or paired awakening story, has that
				// master ID.
				int findIndex = this.cardStatusData.cardStoryList.FindIndex(d => {
					// For Awakening nodes, both slots are checked, since slot 1 holds the paired
					// awakening story.
					if (this.dispCardStoryMasterID == 0) {
						switch (d.nodeType) {
						case CardStoryListNodeController.NodeType.Normal: return d.storyData[0].isNew == true && d.storyData[0].isLock == false;
						case CardStoryListNodeController.NodeType.Awakening: return (d.storyData[0].isNew == true && d.storyData[0].isLock == false) || (d.storyData[1].isNew == true && d.storyData[1].isLock == false);
						}
					} else {
						switch (d.nodeType) {
						case CardStoryListNodeController.NodeType.Normal: return d.storyData[0].masterStory.id == this.dispCardStoryMasterID;
						case CardStoryListNodeController.NodeType.Awakening: return d.storyData[0].masterStory.id == this.dispCardStoryMasterID || d.storyData[1].masterStory.id == this.dispCardStoryMasterID;
						}
					}
					// Branch dividers never match.
					return false;
				});
				// When nothing matches, FindIndex returns -1, which is clamped to 0, so the list
				// opens at the top.
				findIndex = Math.Max(findIndex, 0);

				// Height above the target is the heights of the earlier nodes plus their spacings.
				// For a target at index 2, that is 100 + 100 + 2 × 10 = 220.
				float inHeight = this.cardStatusData.cardStoryList.Take(findIndex).Sum(d => d.nodeHeight);
				inHeight += this.verticalLayoutGroupContentStoryList.spacing * findIndex;

				// When the content fits inside the view, the position stays at the top, 1.
				if (outsideHeight < 0) {
					this.cardStoryScrollYPosition = 1;
				} else {
					// In a ScrollRect, a vertical normalized position of 1 is the top. So 1 − 220
					// / 250 = 0.12, clamped into 0 to 1, puts the target row at the top of the
					// view.
					this.cardStoryScrollYPosition = Mathf.Clamp01(1 - inHeight / outsideHeight);
				}
				this.scrollRectStoryList.verticalNormalizedPosition = this.cardStoryScrollYPosition;
				// Hands the computed value to the block below, which keeps applying it until the
				// layout has grown.
				this.isSetForceCardStoryScrollYPosition = true;
				this.isRequestFirstTimeCalculationStoryScrollYPosition = false;
			}
			// Also reached when SetupCardStory finds a restored position below the default of 2.
			if (this.isSetForceCardStoryScrollYPosition == true) {
				var retTransform1 = this.verticalLayoutGroupContentStoryList.transform as RectTransform;
				var rectTransform2 = this.prefabItemListNode.transform as RectTransform;
				// The stored position is reapplied every frame until the story content's height
				// exceeds the height of prefabItemListNode's RectTransform. After that it is
				// applied once more and the request ends.
				if (retTransform1.sizeDelta.y > rectTransform2.sizeDelta.y) {
					this.scrollRectStoryList.verticalNormalizedPosition = this.cardStoryScrollYPosition;
					this.isSetForceCardStoryScrollYPosition = false;
					// Resets the position to the default of 2, which is outside the 0 to 1 range
					// and marks that no position is waiting.
					this.cardStoryScrollYPosition = 2;
				}
			}
		}

		////////////////////
		// Private Method //
		////////////////////
		private void RebuildCardData() {
			// Each rebuild step appends to lists that start empty for this component. The lists
			// are filled once per Open.
			this.RebuildCardDataParameter();
			this.RebuildCardDataPhoto();
			this.RebuildCardDataVoice();
			this.RebuildCardDataCardStory();
			this.RebuildCardDataAwakenginChange();
		}

		/// <summary>
		/// Copies card and skill status from the master helpers into cardStatusData. SetupParameter
		/// and InstantiatePrefab read only from that copy.
		/// </summary>
		private void RebuildCardDataParameter() {
			CardStatus cardStatusUserCard = MasterUtil.GetCardStatus(userCardData);
			CardSkillStatus skillStatus = MasterUtil.GetCardSkillStatus(userCardData);

			this.cardStatusData.cardLevel = cardStatusUserCard.level;
			this.cardStatusData.cardMaxLevel = cardStatusUserCard.maxLevel;
			this.cardStatusData.nextExpRatio = cardStatusUserCard.remainExpRatio;
			this.cardStatusData.limitBreak = cardStatusUserCard.limitbreakRank;
			this.cardStatusData.skillID = skillStatus.activeSkillID;
			this.cardStatusData.skillLevel = skillStatus.activeSkillLevel;
			this.cardStatusData.skillMaxLevel = skillStatus.activeSkillMaxLevel;
			this.cardStatusData.skillNextExpRatio = skillStatus.remainActiveSkillExpRatio;
			this.cardStatusData.scoreAttribute = skillStatus.scoreAttribute;
			this.cardStatusData.skillName = skillStatus.activeSkillName;
			this.cardStatusData.skillDescription = skillStatus.activeSkillDescription;

			// A passive skill row is added only when its description is non-empty. It keeps index
			// 1 or 2 for display, so a card with only the second description gets a single row
			// with index 2.
			if (string.IsNullOrEmpty(skillStatus.passiveSkillDescription1) == false) {
				var passiveSkillNode = new PassiveSkillNode();
				passiveSkillNode.index = 1;
				passiveSkillNode.text = skillStatus.passiveSkillDescription1;
				this.cardStatusData.passiveSkillList.Add(passiveSkillNode);
			}

			if (string.IsNullOrEmpty(skillStatus.passiveSkillDescription2) == false) {
				var passiveSkillNode = new PassiveSkillNode();
				passiveSkillNode.index = 2;
				passiveSkillNode.text = skillStatus.passiveSkillDescription2;
				this.cardStatusData.passiveSkillList.Add(passiveSkillNode);
			}
		}

		/// <summary>
		/// Builds the photo entries in display order, with at most five. The default image is
		/// always open, and the others depend on awakening and limit break.
		/// </summary>
		private void RebuildCardDataPhoto() {
			var masterCardThunbnailStatus = MasterUtil.GetCardThumbnailStatus(this.userCardData);

			// -1 means no limit break rank goes into the condition text.
			this.AddPhotoNode(CardResourceIndex.Defalut, true, -1);
			// The Kirameki and Tokimeki images exist only for cards that can awaken, and each
			// carries its own release flag.
			if (masterCardThunbnailStatus.isEnableReleaseAwakeing == true) {
				this.AddPhotoNode(CardResourceIndex.Kirameki, masterCardThunbnailStatus.isReleaseKirameki, -1);
				this.AddPhotoNode(CardResourceIndex.Tokimeki, masterCardThunbnailStatus.isReleaseTokimeki, -1);
			}
			// A required rank of 0 means the card has no such thumbnail. Otherwise the rank is
			// formatted into the lock message.
			if (masterCardThunbnailStatus.needLimitBreakRank1 != 0) {
				this.AddPhotoNode(CardResourceIndex.Thumbnail1, masterCardThunbnailStatus.isReleaseThumbnail1, (int)masterCardThunbnailStatus.needLimitBreakRank1);
			}
			if (masterCardThunbnailStatus.needLimitBreakRank2 != 0) {
				this.AddPhotoNode(CardResourceIndex.Thumbnail2, masterCardThunbnailStatus.isReleaseThumbnail2, (int)masterCardThunbnailStatus.needLimitBreakRank2);
			}

			// Recorded after all additions, so it equals the number of photo nodes created.
			this.cardStatusData.maxPhotoNum = this.cardStatusData.photoList.Count;
		}

		/// <summary>
		/// Matches the eight photo slot objects that SetupPhoto uses as positions.
		/// </summary>
		private const int PhotoCardListNode = 8;
		/// <summary>
		/// The label constants are localization term keys, converted to text by
		/// MakeTextReleaseCondition.
		/// </summary>
		private const string LabelThumbnailReleaseConditionTitle = "Dialog/LabelThumbnailReleaseConditionTitle";
		private const string LabelThumbnailReleaseConditionKirameki = "Dialog/LabelThumbnailReleaseConditionKirameki";
		private const string LabelThumbnailReleaseConditionKiramekiNot = "Dialog/LabelThumbnailReleaseConditionKiramekiNot";
		private const string LabelThumbnailReleaseConditionTokimeki = "Dialog/LabelThumbnailReleaseConditionTokimeki";
		private const string LabelThumbnailReleaseConditionTokimekiNot = "Dialog/LabelThumbnailReleaseConditionTokimekiNot";
		private const string LabelThumbnailReleaseConditionThumbnail = "Dialog/LabelThumbnailReleaseConditionThumbnail";
		private const string LabelVoiceReleaseConditionTitle = "Dialog/LabelVoiceReleaseConditionTitle";
		private const string LabelVoiceReleaseCondition = "Dialog/LabelVoiceReleaseCondition";

		/// <summary>
		/// The entry counts as equipped when the card's resource_idx equals this entry's resource
		/// index. A condition text is produced only for locked entries.
		/// </summary>
		private void AddPhotoNode(CardResourceIndex index, bool isOpen, int needLimitBreakRank) {
			var photoNode = new PhotoNode();
			photoNode.resourceIndex = index;
			photoNode.isOpen = isOpen;
			photoNode.isEquip = (this.userCardData.resource_idx == (int)photoNode.resourceIndex);
			var masterCardProperty = MasterUtil.GetCardProperty(this.userCardData);
			var label = LabelThumbnailReleaseConditionThumbnail;
			if (photoNode.resourceIndex == CardResourceIndex.Kirameki) {
				// A Kirameki entry uses the "Not" variant of its label when awakening_type is 3. A
				// Tokimeki entry uses its "Not" variant when awakening_type is 2. Every other
				// index keeps the thumbnail label.
				if (masterCardProperty.awakening_type == 3) {
					label = LabelThumbnailReleaseConditionKiramekiNot;
				} else {
					label = LabelThumbnailReleaseConditionKirameki;
				}
			} else {
				if (photoNode.resourceIndex == CardResourceIndex.Tokimeki) {
					if (masterCardProperty.awakening_type == 2) {
						label = LabelThumbnailReleaseConditionTokimekiNot;
					} else {
						label = LabelThumbnailReleaseConditionTokimeki;
					}
				}
			}
			// Open entries get an empty condition. For Kirameki and Tokimeki, the rank of -1
			// leaves the label unformatted.
			photoNode.openCondision = (photoNode.isOpen == false) ? this.MakeTextReleaseCondition(label, needLimitBreakRank) : string.Empty;

			this.cardStatusData.photoList.Add(photoNode);
		}

		/// <summary>
		/// List order is display order: the skill voice first with sub-index 1, then voices 1 to 5
		/// with sub-indices 2 to 6. The sub-index is passed to VoiceParse to get the playable voice
		/// index.
		/// </summary>
		private void RebuildCardDataVoice() {
			CardVoiceStatus masterCardVoiceStatus = MasterUtil.GetCardVoiceStatus(this.userCardData);
			if (masterCardVoiceStatus.isExistsSkillVoice == true) {
				this.AddVoiceNode(masterCardVoiceStatus.isGetSkillVoice, true, masterCardVoiceStatus.skillVoiceText, VoiceParse.GetCardVoiceIndex(this.userCardData.card_id, 1));
			}
			if (masterCardVoiceStatus.isExistsVoice1 == true) {
				this.AddVoiceNode(masterCardVoiceStatus.isGetVocie1, false, masterCardVoiceStatus.voiceText1, VoiceParse.GetCardVoiceIndex(this.userCardData.card_id, 2));
			}
			if (masterCardVoiceStatus.isExistsVoice2 == true) {
				this.AddVoiceNode(masterCardVoiceStatus.isGetVocie2, false, masterCardVoiceStatus.voiceText2, VoiceParse.GetCardVoiceIndex(this.userCardData.card_id, 3));
			}
			if (masterCardVoiceStatus.isExistsVoice3 == true) {
				this.AddVoiceNode(masterCardVoiceStatus.isGetVocie3, false, masterCardVoiceStatus.voiceText3, VoiceParse.GetCardVoiceIndex(this.userCardData.card_id, 4));
			}
			if (masterCardVoiceStatus.isExistsVoice4 == true) {
				this.AddVoiceNode(masterCardVoiceStatus.isGetVocie4, false, masterCardVoiceStatus.voiceText4, VoiceParse.GetCardVoiceIndex(this.userCardData.card_id, 5));
			}
			if (masterCardVoiceStatus.isExistsVoice5 == true) {
				this.AddVoiceNode(masterCardVoiceStatus.isGetVocie5, false, masterCardVoiceStatus.voiceText5, VoiceParse.GetCardVoiceIndex(this.userCardData.card_id, 6));
			}

			this.cardStatusData.maxVoiceNum = this.cardStatusData.voiceList.Count;
		}

		/// <summary>
		/// Locked voices get the one shared release condition text. Open voices get an empty
		/// string.
		/// </summary>
		private void AddVoiceNode(bool isOpen, bool isSkill, string textVoice, int voiceIndex) {
			var voiceNode = new VoiceNode();
			voiceNode.isOpen = isOpen;
			voiceNode.isSkill = isSkill;
			voiceNode.text = textVoice;
			voiceNode.voiceIndex = voiceIndex;
			// Locked voices are formatted with no value, so the text is the plain translated term.
			voiceNode.openCondition = (voiceNode.isOpen == false) ? this.MakeTextReleaseCondition(LabelVoiceReleaseCondition) : string.Empty;

			this.cardStatusData.voiceList.Add(voiceNode);
		}

		/// <summary>
		/// Assigning the term key to a LocalizedString and casting it to string gives the
		/// translated text. A value of -1 returns that text unformatted, so -1 can never be shown
		/// as a number.
		/// </summary>
		private string MakeTextReleaseCondition(string label, int value = -1) {
			LocalizedString localizedString = new LocalizedString();
			localizedString = label;
			if (value == -1) {
				return (string)localizedString;
			} else {
				return string.Format((string)localizedString, value);
			}
		}

		/// <summary>
		/// Two-value form. The translated text must contain placeholders 0 and 1.
		/// </summary>
		private string MakeTextReleaseCondition(string label, int value1, int value2) {
			LocalizedString localizedString = new LocalizedString();
			localizedString = label;
			return string.Format((string)localizedString, value1, value2);
		}

		/// <summary>
		/// Builds the story list. Awakening types 1 and 2 become rows, and a Branch divider is
		/// inserted wherever the type changes. Type 3 stories pair up with the Awakening rows.
		/// </summary>
		private void RebuildCardDataCardStory() {
			var masterStoryList = MasterUtil.GetStoryListFromCardId(this.userCardData.card_id);
			var userStoryList = UserService.StoredData.card_story;
			// The Where clauses keep the master list order, so the row order follows the master
			// data.
			var masterNormalStoryList = masterStoryList
								.Where(d => d.awakening_type == 1
								         || d.awakening_type == 2)
								.ToList();
			var masterAwakeningStoryList = masterStoryList
								.Where(d => d.awakening_type == 3)
								.ToList();
			// Starting at 1 means that leading type 1 stories get no divider, but the first
			// following type 2 story does.
			long prevAwakeningType = 1;
			foreach (var masterStory in masterNormalStoryList) {
				// Stories that fail the publish-date check against the current time get no row,
				// and they do not affect divider placement.
				if (!AppTimeUtil.IsSameAfter(AppTimeUtil.Now, masterStory.publish_date)) {
					continue;
				}

				var cardStoryNode = new CardStoryNode();
				// For example, types [1, 1, 2, 2] give Normal, Normal, Branch, Awakening,
				// Awakening. Types [1, 2, 1] would insert two dividers.
				if (prevAwakeningType != masterStory.awakening_type) {
					var cardStoryNodeDivider = new CardStoryNode();
					cardStoryNodeDivider.nodeType = CardStoryListNodeController.NodeType.Branch;
					this.cardStatusData.cardStoryList.Add(cardStoryNodeDivider);
				}

				// Type 1 becomes a single-story Normal row, and type 2 becomes an Awakening row
				// that holds two stories.
				if (masterStory.awakening_type == 1) {
					cardStoryNode.nodeType = CardStoryListNodeController.NodeType.Normal;
				} else {
					cardStoryNode.nodeType = CardStoryListNodeController.NodeType.Awakening;
				}
				cardStoryNode.storyData[0] = this.MakeCardStoryStoryData(this.userCardData, masterStory, userStoryList);
				this.cardStatusData.cardStoryList.Add(cardStoryNode);
				prevAwakeningType = masterStory.awakening_type;
			}
			// The i-th Awakening row gets the i-th type 3 story in slot 1. There must be at least
			// as many type 3 stories as Awakening rows, or the indexing throws.
			var cardStoryNodeInList = this.cardStatusData.cardStoryList.Where(d=>d.nodeType == CardStoryListNodeController.NodeType.Awakening).ToList();
			for (int i = 0; i < cardStoryNodeInList.Count; i++) {
				cardStoryNodeInList[i].storyData[1] = this.MakeCardStoryStoryData(this.userCardData, masterAwakeningStoryList[i], userStoryList);
			}

			// This count includes Branch dividers.
			this.cardStatusData.maxCardStoryNum = this.cardStatusData.cardStoryList.Count;
		}

		private string MakeTextCardStoryCondition(Quanonia.Story story) {
			return ParameterTextUtil.CardStoryCondition(story);
		}

		/// <summary>
		/// The title is hidden when the story is not open. The story counts as new when the user
		/// has no record matching both this story ID and this card's id, whether or not it is
		/// locked.
		/// </summary>
		private StoryData MakeCardStoryStoryData(Dorvatro.Card card, Quanonia.Story story, List<Dorvatro.CardStory> userStoryList) {
			var storyData = new StoryData();

			var isOpen = StoryService.IsOpenCardStory(card, story);
			storyData.storyID = story.id;
			storyData.condition = this.MakeTextCardStoryCondition(story);
			// Locked stories show ParameterTextUtil.HiddenSecret() instead of the real title.
			storyData.storyTitle = (isOpen) ? story.title : ParameterTextUtil.HiddenSecret();
			storyData.mediaType = (MasterUtil.StoryMediaType)story.media_type;
			storyData.isLock = !isOpen;
			// Matches on the user card's id, not its card_id.
			var cardStory = userStoryList.Find(d => d.story_id == story.id && d.card_id == card.id);
			storyData.isNew = (cardStory == null);
			storyData.masterStory = story;

			return storyData;
		}

		/// <summary>
		/// Creates one ItemNode per EnhanceEvolution item and fills in its button flags straight
		/// away. EnableAwakenginChangePage recomputes those flags each time the page is entered.
		/// </summary>
		private void RebuildCardDataAwakenginChange() {
			var itemList = MasterUtil.GetItemList(MasterUtil.ItemType.EnhanceEvolution);
			foreach (var item in itemList) {
				var itemNode = new ItemNode();
				itemNode.itemName = item.name;
				itemNode.itemDescription = item.description;
				itemNode.masterItem = item;
				this.DecideButotnItemNode(itemNode);
				this.itemList.Add(itemNode);
			}
		}

		/// <summary>
		/// Sets the item's quantity and its use, buy and active flags from the user's inventory,
		/// the diamond shop list and the card's two awakening values.
		/// </summary>
		private void DecideButotnItemNode(ItemNode node) {
			var userItem = UserService.StoredData.item;
			// The limit comes from a master constant. int.Parse throws if that constant is not an
			// integer string.
			int limitValue = int.Parse(MasterUtil.GetConstantValue("card_awakening_value_limit"));
			var itemData = userItem.Find(d => d.item_id == node.masterItem.id);
			var diamondShopItemData = MasterUtil.GetAwakeningDiamondShopItemList().Find(d => d.id == node.masterItem.id);
			// Usable only when the user holds a positive quantity. A missing inventory record
			// gives a quantity of 0.
			node.isUse = (itemData != null && 0 < itemData.quantity);
			// Buy applies only when the item cannot be used and the awakening diamond shop sells
			// it, so the use and buy flags are never both true.
			node.isBuy = (!node.isUse && diamondShopItemData != null);
			node.isActive = false;
			node.itemQuantity = (itemData != null) ? itemData.quantity : 0;
			// When the two values are equal, for example both 0, items with target_id 2 are active
			// while kirameki is below the limit, and items with target_id 3 while tokimeki is
			// below it.
			if (userCardData.tokimeki == userCardData.kirameki) {
				if ( ((node.masterItem.target_id == 2) && (userCardData.kirameki < limitValue))
				  || ((node.masterItem.target_id == 3) && (userCardData.tokimeki < limitValue)) ) {
					node.isActive = true;
				}
			} else {
				// When the values differ, only the side that is lower is active. With kirameki 1
				// and tokimeki 3, target_id 2 items are active and target_id 3 items are not. Any
				// other target_id is never active.
				if ( ((node.masterItem.target_id == 2) && (userCardData.kirameki < userCardData.tokimeki))
				  || ((node.masterItem.target_id == 3) && (userCardData.kirameki > userCardData.tokimeki)) ) {
					node.isActive = true;
				}
			}
		}

		/// <summary>
		/// The clone is unparented after Instantiate. Setting its position and then reparenting
		/// with worldPositionStays false makes the given position its local position under the
		/// parent.
		/// </summary>
		private void InstantiatePrefab(Vector3 position, Transform parent) {
			CardDetailsStatusManager.clone.transform.position = position;
			CardDetailsStatusManager.clone.transform.SetParent(parent, false);

			// The skill icon is created only for cards with an active skill. SetupParameter and
			// DestroyInstance check the instance for null.
			if (cardStatusData.skillID != 0) {
				instanceSkillIcon = Instantiate(this.prefabSkillIconNode);
				instanceSkillIcon.SetActive(true);
				controllerSkillIcon = instanceSkillIcon.GetComponent<SkillIconNodeController>();
			}
			foreach (var passiveSkillNode in cardStatusData.passiveSkillList) {
				passiveSkillNode.instance = Instantiate(this.prefabBonusUtilitySimpleListNode);
				passiveSkillNode.instance.SetActive(true);
				passiveSkillNode.controller = passiveSkillNode.instance.GetComponent<BonusUtilitySimpleListNodeController>();
			}
			foreach (var photoNode in cardStatusData.photoList) {
				photoNode.instance = Instantiate(this.prefabPhotoCardListNode);
				photoNode.instance.SetActive(true);
				photoNode.controller = photoNode.instance.GetComponent<PhotoCardListNodeController>();
			}
			foreach (var voiceNode in cardStatusData.voiceList) {
				voiceNode.instance = Instantiate(this.prefabSkillVoiceListNode);
				voiceNode.instance.SetActive(true);
				voiceNode.controller = voiceNode.instance.GetComponent<SkillVoiceListNodeController>();
			}
			foreach (var cardStoryNode in cardStatusData.cardStoryList) {
				cardStoryNode.instance = Instantiate(this.prefabCardStoryListNode);
				cardStoryNode.instance.SetActive(true);
				cardStoryNode.controller = cardStoryNode.instance.GetComponent<CardStoryListNodeController>();
				cardStoryNode.controller.SetupTransitionAnimation(this.cameraBase, this.root);
			}
			// The main-page meter and branches start active. Their base objects stay hidden until
			// the CardStory page shows them.
			instanceAwakeningMeter = Instantiate(this.prefabAwakeningMeter);
			instanceAwakeningMeter.SetActive(true);
			controllerAwakeningMetar = instanceAwakeningMeter.GetComponent<AwakeningMeterController>();

			instanceKiramekiBranch = Instantiate(this.prefabKiramekiBranch);
			instanceKiramekiBranch.SetActive(true);
			controllerKiramekiBranch = instanceKiramekiBranch.GetComponent<KiramekiBranchController>();

			instanceTokimekiBranch = Instantiate(this.prefabTokimekiBranch);
			instanceTokimekiBranch.SetActive(true);
			controllerTokimekiBranch = instanceTokimekiBranch.GetComponent<TokimekiBranchController>();

			// Everything for the awakening change page starts inactive.
			// EnableAwakenginChangePage(true) activates it on entering that page.
			this.instanceBottomReturnBtn = Instantiate(this.prefabBottomReturnBtn);
			this.instanceBottomReturnBtn.SetActive(false);
			this.controllerBottomReturnBtn = this.instanceBottomReturnBtn.GetComponent<BottomReturnBtnController>();

			this.instanceAwakeningCardGroup = Instantiate(this.prefabAwakeningCardGroup);
			this.instanceAwakeningCardGroup.SetActive(false);
			this.controllerAwakeningCardGroup = this.instanceAwakeningCardGroup.GetComponent<AwakeningCardGroupController>();

			this.instanceAwakeningUseItemGroup = Instantiate(this.prefabAwakeningUseItemGroup);
			this.instanceAwakeningUseItemGroup.SetActive(false);
			this.controllerAwakeningUseItemGroup = this.instanceAwakeningUseItemGroup.GetComponent<AwakeningUseItemGroupController>();

			this.instanceAwakeningMeterAwakeningChange = Instantiate(this.prefabAwakeningMeter);
			this.instanceAwakeningMeterAwakeningChange.SetActive(false);
			this.controllerAwakeningMetarAwakeningChange = this.instanceAwakeningMeterAwakeningChange.GetComponent<AwakeningMeterController>();

			this.instanceKiramekiBranchAwakeningChange = Instantiate(this.prefabKiramekiBranch);
			this.instanceKiramekiBranchAwakeningChange.SetActive(false);
			this.controllerKiramekiBranchAwakeningChange = this.instanceKiramekiBranchAwakeningChange.GetComponent<KiramekiBranchController>();

			this.instanceTokimekiBranchAwakeningChange = Instantiate(this.prefabTokimekiBranch);
			this.instanceTokimekiBranchAwakeningChange.SetActive(false);
			this.controllerTokimekiBranchAwakeningChange = this.instanceTokimekiBranchAwakeningChange.GetComponent<TokimekiBranchController>();

			// Item rows are initialized once here. Entering the awakening page only reparents
			// them, refills them and activates them.
			foreach (var itemNode in this.itemList) {
				itemNode.instance = Instantiate(this.prefabItemListNode);
				itemNode.instance.SetActive(false);
				itemNode.controller = itemNode.instance.GetComponent<ItemListNodeController>();
				itemNode.controller.OnInitialize();
				itemNode.controller.SetupTransitionAnimation(this.cameraBase, this.root);
			}
		}

		/// <summary>
		/// Every window and the headline start hidden. The first page's enter callback decides what
		/// becomes visible.
		/// </summary>
		private void Setup() {
			this.objectWindowBase01.SetActive(false);
			this.objectWindowBase02.SetActive(false);
			this.objectWindowBase03.SetActive(false);
			this.objectWindowBase04.SetActive(false);
			this.objectHeadLineTitleGroup.SetActive(false);
			this.objectLabelCardMaxInfo.SetActive(false);

			this.SetupParameter();
			this.SetupPhoto();
			this.SetupVoice();
			this.SetupCardStory();
			this.SetupAwakeningChange();
		}

		/// <summary>
		/// Fills the parameter window from cardStatusData and adds the passive skill details
		/// button.
		/// </summary>
		private void SetupParameter() {
			this.imageScore.sprite = MenuResourceManager.Instance.GetSpriteFromCommonPuzzleTexture(MasterUtil.GetSkillAttributeIconFileName(this.userCardData));
			this.textScore.text = ParameterTextUtil.ScoreAttribute((int)this.cardStatusData.scoreAttribute);

			this.textCurrentLevel.text = this.cardStatusData.cardLevel.ToString();
			this.textMaxLevel.text = this.cardStatusData.cardMaxLevel.ToString();
			// At max level, the three level texts and their outlines take the max colors and the
			// full-bar marker is shown. Otherwise the marker is hidden.
			if (this.cardStatusData.cardLevel == this.cardStatusData.cardMaxLevel) {
				this.textCurrentLevel.color = this.colorMaxLevelText;
				this.outlineTextCurrentLevel.effectColor = this.colorMaxLevelTextOutline;
				this.textSlashLevel.color = this.colorMaxLevelText;
				this.outlineTextSlashLevel.effectColor = this.colorMaxLevelTextOutline;
				this.textMaxLevel.color = this.colorMaxLevelText;
				this.outlineTextMaxLevel.effectColor = this.colorMaxLevelTextOutline;
				this.objectExpBarMax.SetActive(true);
			} else {
				this.objectExpBarMax.SetActive(false);
			}
			this.sliderExpBar.value = this.cardStatusData.nextExpRatio;

			// Rank 0 hides the limit break text instead of formatting it.
			if (this.cardStatusData.limitBreak == 0) {
				this.textLimitBreak.enabled = false;
			} else {
				this.textLimitBreak.text = ParameterTextUtil.LimitbreakRank(this.cardStatusData.limitBreak);
			}

			// A skill ID of 0 shows the "no skill" variants of the skill and bonus groups. In that
			// case the passive skill rows are not attached under the bonus content.
			if (this.cardStatusData.skillID == 0) {
				this.objectSkillGroup.SetActive(true);
				this.objectSkillGroupActive.SetActive(false);
				this.objectSkillGroupNoSkill.SetActive(true);
				this.objectBonusGroup.SetActive(true);
				this.objectBonusGroupActive.SetActive(false);
				this.objectBonusGroupNoSkill.SetActive(true);
			} else {
				this.objectSkillGroup.SetActive(true);
				this.objectSkillGroupActive.SetActive(true);
				this.objectSkillGroupNoSkill.SetActive(false);
				this.objectBonusGroup.SetActive(true);
				this.objectBonusGroupActive.SetActive(true);
				this.objectBonusGroupNoSkill.SetActive(false);

				this.textSkillName.text = cardStatusData.skillName;
				this.textSkillDescription.text = cardStatusData.skillDescription;
				this.textSkillLevel.text = ParameterTextUtil.LevelAndMaxLevel((int)this.cardStatusData.skillLevel, (int)this.cardStatusData.skillMaxLevel);

				foreach (var passiveSkillNode in this.cardStatusData.passiveSkillList) {
					passiveSkillNode.instance.transform.SetParent(this.objectBounsContent.transform, false);
					passiveSkillNode.controller.SetText(passiveSkillNode.index, passiveSkillNode.text);
				}
			}

			// The instance exists only when skillID was non-zero at instantiation.
			if (this.instanceSkillIcon != null) {
				this.instanceSkillIcon.transform.position = Vector3.zero;
				this.instanceSkillIcon.transform.SetParent(this.transformSkillIcon, false);
				// At max skill level, only the full gauge is shown. Otherwise the partial gauge
				// shows skillNextExpRatio.
				if (this.cardStatusData.skillLevel == this.cardStatusData.skillMaxLevel) {
					this.controllerSkillIcon.EnableSkillExpGaugeMax(true);
					this.controllerSkillIcon.EnableSkillExpGauge(false);
				} else {
					this.controllerSkillIcon.EnableSkillExpGaugeMax(false);
					this.controllerSkillIcon.EnableSkillExpGauge(true);
					this.controllerSkillIcon.SetGaugeRatio(this.cardStatusData.skillNextExpRatio);
				}
				this.controllerSkillIcon.EnableSkillIcon(true);
				var masterSkill = MasterUtil.GetSkillFromCard(this.userCardData);
				this.controllerSkillIcon.SetImageSkillIcon(MenuResourceManager.Instance.GetSpriteFromCommonPuzzleTexture(MasterUtil.GetSkillSpriteName(masterSkill, LimitType.POKECOUNT)));
			}

			// The button switches this panel to PassiveSkillDetails, moves
			// CommonCardDetailsManager to the same state when it exists, and plays system sound 0.
			this.buttonPassiveSkillDetails.onClick.AddListener(() => {
				this.stateMachine.SetNext((int)CardDetailsStatusManager.Page.PassiveSkillDetails);
				if (CommonCardDetailsManager.Instance != null) {
					CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.PassiveSkillDetails);
				}
				Assets.Scripts.Application.DesignPattern.Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0), false);
			});
		}

		/// <summary>
		/// Gathers the eight slot RectTransforms by index. The i-th photo node takes the i-th
		/// slot's anchoredPosition3D, and with at most five photos the array always has room.
		/// </summary>
		private void SetupPhoto() {
			var anchoredPosition3Ds = new RectTransform[8];
			this.objectPhotoCard1.SetActive(false);
			anchoredPosition3Ds[0] = this.objectPhotoCard1.transform as RectTransform;
			this.objectPhotoCard2.SetActive(false);
			anchoredPosition3Ds[1] = this.objectPhotoCard2.transform as RectTransform;
			this.objectPhotoCard3.SetActive(false);
			anchoredPosition3Ds[2] = this.objectPhotoCard3.transform as RectTransform;
			this.objectPhotoCard4.SetActive(false);
			anchoredPosition3Ds[3] = this.objectPhotoCard4.transform as RectTransform;
			this.objectPhotoCard5.SetActive(false);
			anchoredPosition3Ds[4] = this.objectPhotoCard5.transform as RectTransform;
			this.objectPhotoCard6.SetActive(false);
			anchoredPosition3Ds[5] = this.objectPhotoCard6.transform as RectTransform;
			this.objectPhotoCard7.SetActive(false);
			anchoredPosition3Ds[6] = this.objectPhotoCard7.transform as RectTransform;
			this.objectPhotoCard8.SetActive(false);
			anchoredPosition3Ds[7] = this.objectPhotoCard8.transform as RectTransform;

			// Shows the number of open photos as a bare count, with no total.
			this.textPhotoCollectNum.text = this.cardStatusData.photoList.Sum(d => d.isOpen ? 1 : 0).ToString();
			int i = 0;
			foreach (var photoNode in this.cardStatusData.photoList) {
				photoNode.instance.transform.SetParent(this.objectPhotoCardList.transform, false);
				// Assigned to the world position after parenting.
				photoNode.instance.transform.position = anchoredPosition3Ds[i++].anchoredPosition3D;
				// The foreach variable is fresh for each iteration, so each click handler and load
				// callback refers to its own photo node.
				photoNode.controller.SetOnClickButtonAction(() => { this.DispDialogPhotoNode(photoNode); });
				photoNode.controller.EnableEquipBadge((photoNode.isEquip == true));
				photoNode.controller.SetCondition(photoNode.resourceIndex);
				photoNode.controller.EnableInvert((photoNode.isOpen == false));
				// Only open photos load an image. They get a loading icon while the texture loads
				// in the EXCLUSION_2 queue, which Close clears.
				if (photoNode.isOpen == true) {
					photoNode.controller.EnableImageLoadingPicture(true);
					photoNode.loadIcion = LoadingIcon.CreateLoadingIcon(photoNode.controller.GetTransformImageLoadingPicture(), Vector3.zero);
					string assetName = MasterUtil.GetCardFileName(CardSize.S, this.userCardData, photoNode.resourceIndex);
					// When the load completes, the texture is set and the loading icon is
					// detached, destroyed and cleared.
					AsyncLoadingManager.Instance.Request(LoadObject.LoadingQueueType.EXCLUSION_2, AsyncLoadingManager.Category.AssetBundle, assetName, assetName, AsyncLoadingManager.Option.None, (req) => {
						photoNode.controller.SetImageLoadingPicture(AsyncLoadingManager.Instance.GetData<Texture2D>(assetName, assetName));
						photoNode.loadIcion.transform.SetParent(null, false);
						UnityEngine.Object.Destroy(photoNode.loadIcion);
						photoNode.loadIcion = null;
					});
				} else {
					photoNode.controller.EnableImageLoadingPicture(false);
				}
			}
		}

		/// <summary>
		/// Shows open voices against the total as a fraction. For example, 3 open out of 6 entries.
		/// </summary>
		private void SetupVoice() {
			var temp = this.cardStatusData.voiceList.Sum(d => d.isOpen ? 1 : 0);
			this.textVoiceCollectNum.text = ParameterTextUtil.Fraction(temp, this.cardStatusData.voiceList.Count);
			foreach (var voiceNode in this.cardStatusData.voiceList) {
				voiceNode.instance.transform.SetParent(this.gridlayoutgroupVoiceList.transform, false);
				// Tapping an open voice plays it. Tapping a locked one opens the condition dialog
				// with system sound 0.
				voiceNode.controller.SetOnClickButtonAction(() => {
					if (voiceNode.isOpen == true) {
						Singleton<Sound>.Instance.Play(new Sound.PlayInfoVoice(voiceNode.voiceIndex), false);
					} else {
						this.DispDialogVoiceNode(voiceNode);
						Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0), false);
					}
				});
				voiceNode.controller.Setup(voiceNode.isSkill, voiceNode.text, false, voiceNode.isOpen, true);
			}
		}

		/// <summary>
		/// Parents and fills each story row by its type, then stores the row height that LateUpdate
		/// needs for its scroll math.
		/// </summary>
		private void SetupCardStory() {
			foreach (var cardStoryNode in this.cardStatusData.cardStoryList) {
				cardStoryNode.instance.transform.SetParent(this.verticalLayoutGroupContentStoryList.transform, false);
				switch (cardStoryNode.nodeType) {
				case CardStoryListNodeController.NodeType.Normal:
					cardStoryNode.controller.SetupNormal(cardStoryNode.storyData[0].condition, cardStoryNode.storyData[0].storyTitle, cardStoryNode.storyData[0].mediaType, cardStoryNode.storyData[0].isLock, cardStoryNode.storyData[0].isNew, (transition) => { this.PlayCardStory(cardStoryNode.storyData[0], transition); });
					break;
				case CardStoryListNodeController.NodeType.Branch:
					cardStoryNode.controller.SetupBranchNode();
					break;
				case CardStoryListNodeController.NodeType.Awakening:
					cardStoryNode.controller.SetupAwakening(	cardStoryNode.storyData[0].condition, cardStoryNode.storyData[0].storyTitle, cardStoryNode.storyData[0].mediaType, cardStoryNode.storyData[0].isLock, cardStoryNode.storyData[0].isNew, (transition) => { this.PlayCardStory(cardStoryNode.storyData[0], transition); },
																cardStoryNode.storyData[1].condition, cardStoryNode.storyData[1].storyTitle, cardStoryNode.storyData[1].mediaType, cardStoryNode.storyData[1].isLock, cardStoryNode.storyData[1].isNew, (transition) => { this.PlayCardStory(cardStoryNode.storyData[1], transition); });
					break;
				}
				// The height is read after setup, since setup decides the row's content.
				cardStoryNode.nodeHeight = cardStoryNode.controller.GetNodeHeight();
			}
			// A trailing Normal row has its vertical line disabled. An empty list or a trailing
			// Awakening row is left as it is.
			var cardStoryDataEnd = (this.cardStatusData.cardStoryList.Count > 0) ? this.cardStatusData.cardStoryList.Last() : null;
			if ((cardStoryDataEnd != null) && (cardStoryDataEnd.nodeType == CardStoryListNodeController.NodeType.Normal)) {
				cardStoryDataEnd.controller.EnableNormalNodeVerticalLine(false);
			}
			// A restored position in the 0 to 1 range is below the default of 2, so it is applied
			// by LateUpdate's forced-position block.
			if (!(this.cardStoryScrollYPosition >= CardStoryScrollYPositionDefault)) {
				this.isSetForceCardStoryScrollYPosition = true;
			}

			var enableAwakening = false;
			bool isFullyAwakened = false;
			var masterCardMaxLevel = MasterUtil.GetCardMaxLevel(this.userCardData);
			// The awakening status group is shown only when the card's max-level master has a
			// non-zero awakening value. Any awakening_type other than 1 then hides the change
			// button.
			if (masterCardMaxLevel.awakening != 0) {
				enableAwakening = true;
				var masterCardProperty = MasterUtil.GetCardProperty(this.userCardData);
				if (masterCardProperty.awakening_type != 1) {
					isFullyAwakened = true;
				}
			}

			this.objectAwakeningStatusGroup.SetActive(enableAwakening);
			this.objectButtonChangeAwakening.SetActive(!isFullyAwakened);

			this.instanceAwakeningMeter.transform.SetParent(this.objectAwakeningMeterBase.transform, false);
			// The main meter and branches show the card's current kirameki and tokimeki.
			// EnableCardStoryPage refreshes them on each visit.
			this.controllerAwakeningMetar.SetBar(this.userCardData.kirameki, this.userCardData.tokimeki);

			this.instanceKiramekiBranch.transform.SetParent(this.objectKiramekiBranchBase.transform, false);
			this.controllerKiramekiBranch.SetKiramekiValue(this.userCardData.kirameki);

			this.instanceTokimekiBranch.transform.SetParent(this.objectTokimekiBranchBase.transform, false);
			this.controllerTokimekiBranch.SetTokimekiValue(this.userCardData.tokimeki);

			// Opens the awakening item page with system sound 0.
			this.buttonChangeAwakening.onClick.AddListener(() => {
				this.ChangePage(CardDetailsStatusManager.Page.AwakeningUseItem);
				Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0), false);
			});
		}

		/// <summary>
		/// The awakening page objects are parented under the clone root rather than inside a window
		/// base. The meter and branch copies go into the slots the card group provides.
		/// </summary>
		private void SetupAwakeningChange() {
			this.instanceBottomReturnBtn.transform.SetParent(CardDetailsStatusManager.clone.transform, false);
			// The return button goes back to CardStory. Because that is not the dialog page, the
			// AwakeningUseItem exit callback tears the page down.
			this.controllerBottomReturnBtn.SetCloseAction(() => {
				stateMachine.SetNext((int)CardDetailsStatusManager.Page.CardStory);
			});

			this.instanceAwakeningCardGroup.transform.SetParent(CardDetailsStatusManager.clone.transform, false);
			this.instanceAwakeningMeterAwakeningChange.transform.SetParent(this.controllerAwakeningCardGroup.GetTransformAwakeningMeterBase(), false);
			this.instanceKiramekiBranchAwakeningChange.transform.SetParent(this.controllerAwakeningCardGroup.GetTransformKiramekiBranchBase(), false);
			this.instanceTokimekiBranchAwakeningChange.transform.SetParent(this.controllerAwakeningCardGroup.GetTransformTokimekiBranchBase(), false);

			this.instanceAwakeningUseItemGroup.transform.SetParent(CardDetailsStatusManager.clone.transform, false);
		}

		/// <summary>
		/// Destroys the separately instantiated objects, drops their controllers and nulls the node
		/// lists, then destroys the clone. Objects parented under the clone go with it.
		/// </summary>
		private void DestroyInstance() {
			if (this.instanceSkillIcon != null) {
				UnityEngine.Object.Destroy(this.instanceSkillIcon);
				this.controllerSkillIcon = null;
			}
			foreach (var voiceNode in this.cardStatusData.voiceList) {
				UnityEngine.Object.Destroy(voiceNode.instance);
				voiceNode.controller = null;
			}
			// After these lists are nulled, methods that iterate them, such as
			// RegisterOnClickPhotoDelegate, must not be called again on this instance.
			this.cardStatusData.voiceList = null;
			foreach (var photoNode in this.cardStatusData.photoList) {
				UnityEngine.Object.Destroy(photoNode.instance);
				photoNode.controller = null;
			}
			this.cardStatusData.photoList = null;
			foreach (var passiveSkillNode in this.cardStatusData.passiveSkillList) {
				UnityEngine.Object.Destroy(passiveSkillNode.instance);
				passiveSkillNode.controller = null;
			}
			this.cardStatusData.passiveSkillList = null;

			UnityEngine.Object.Destroy(instanceBottomReturnBtn);
			UnityEngine.Object.Destroy(instanceAwakeningCardGroup);
			UnityEngine.Object.Destroy(instanceAwakeningUseItemGroup);
			UnityEngine.Object.Destroy(instanceAwakeningMeterAwakeningChange);
			UnityEngine.Object.Destroy(instanceKiramekiBranchAwakeningChange);
			UnityEngine.Object.Destroy(instanceTokimekiBranchAwakeningChange);
			this.controllerBottomReturnBtn = null;
			this.controllerAwakeningCardGroup = null;
			this.controllerAwakeningUseItemGroup = null;
			this.controllerAwakeningMetarAwakeningChange = null;
			this.controllerKiramekiBranchAwakeningChange = null;
			this.controllerTokimekiBranchAwakeningChange = null;
			foreach (var itemNode in this.itemList) {
				UnityEngine.Object.Destroy(itemNode.instance);
				// The item controller's own Destroy is called as well as destroying its
				// GameObject.
				itemNode.controller.Destroy();
				itemNode.controller = null;
			}
			this.itemList = null;

			// Destroying the clone also destroys this component, since Create took it from the
			// clone.
			UnityEngine.Object.Destroy(CardDetailsStatusManager.clone);
		}

		/// <summary>
		/// Must be called after Open, once the photo list exists. One delegate is shared by all
		/// photo nodes and is invoked only when an open, unequipped photo is tapped.
		/// </summary>
		public void RegisterOnClickPhotoDelegate(Action<CardResourceIndex> onClickPhoto) {
			foreach (var photoNode in this.cardStatusData.photoList) {
				photoNode.onClickPhoto = onClickPhoto;
			}
		}

		/// <summary>
		/// Each content page shows its own window and hides the other three and the awakening
		/// display objects. Calling with false hides all of them.
		/// </summary>
		private void EnableParameterPage(bool isEnable) {
			this.objectWindowBase01.SetActive(isEnable);
			this.objectWindowBase02.SetActive(false);
			this.objectWindowBase03.SetActive(false);
			this.objectWindowBase04.SetActive(false);
			this.objectAwakeningMeterBase.SetActive(false);
			this.objectKiramekiBranchBase.SetActive(false);
			this.objectTokimekiBranchBase.SetActive(false);
		}

		private void EnablePhotoPage(bool isEnable) {
			this.objectWindowBase01.SetActive(false);
			this.objectWindowBase02.SetActive(isEnable);
			this.objectWindowBase03.SetActive(false);
			this.objectWindowBase04.SetActive(false);
			this.objectAwakeningMeterBase.SetActive(false);
			this.objectKiramekiBranchBase.SetActive(false);
			this.objectTokimekiBranchBase.SetActive(false);
		}

		private void EnableVoicePage(bool isEnable) {
			this.objectWindowBase01.SetActive(false);
			this.objectWindowBase02.SetActive(false);
			this.objectWindowBase03.SetActive(isEnable);
			this.objectWindowBase04.SetActive(false);
			this.objectAwakeningMeterBase.SetActive(false);
			this.objectKiramekiBranchBase.SetActive(false);
			this.objectTokimekiBranchBase.SetActive(false);
		}

		/// <summary>
		/// The only content page that also shows the awakening meter and branch bases. It refreshes
		/// them from userCardData, which UpdateRequestUseItem replaces after an item is used.
		/// </summary>
		private void EnableCardStoryPage(bool isEnable) {
			this.objectWindowBase01.SetActive(false);
			this.objectWindowBase02.SetActive(false);
			this.objectWindowBase03.SetActive(false);
			this.objectWindowBase04.SetActive(isEnable);
			this.objectAwakeningMeterBase.SetActive(isEnable);
			this.objectKiramekiBranchBase.SetActive(isEnable);
			this.objectTokimekiBranchBase.SetActive(isEnable);
			this.controllerAwakeningMetar.SetBar(this.userCardData.kirameki, this.userCardData.tokimeki);
			this.controllerKiramekiBranch.SetKiramekiValue(this.userCardData.kirameki);
			this.controllerTokimekiBranch.SetTokimekiValue(this.userCardData.tokimeki);
		}

		/// <summary>
		/// Builds the awakening change page when entering and tears it down when leaving. Its
		/// objects toggle together with the flag.
		/// </summary>
		private void EnableAwakenginChangePage(bool isEnable) {
			this.instanceBottomReturnBtn.SetActive(isEnable);
			this.instanceAwakeningCardGroup.SetActive(isEnable);
			this.instanceAwakeningUseItemGroup.SetActive(isEnable);
			this.instanceAwakeningMeterAwakeningChange.SetActive(isEnable);
			this.instanceKiramekiBranchAwakeningChange.SetActive(isEnable);
			this.instanceTokimekiBranchAwakeningChange.SetActive(isEnable);
			if (isEnable == true) {
				this.controllerAwakeningMetarAwakeningChange.SetBar(this.userCardData.kirameki, this.userCardData.tokimeki);
				this.controllerKiramekiBranchAwakeningChange.SetKiramekiValue(this.userCardData.kirameki);
				this.controllerTokimekiBranchAwakeningChange.SetTokimekiValue(this.userCardData.tokimeki);

				this.controllerAwakeningCardGroup.SetCardName(MasterUtil.GetPersonalNameFromCardName(MasterUtil.GetCardMaster(this.userCardData).name));
				this.controllerAwakeningCardGroup.EnableLoadingBase(true);
				this.controllerAwakeningCardGroup.EnableLoadingKirameki(true);
				this.controllerAwakeningCardGroup.EnableLoadingTokimeki(true);
				// An awakening thumbnail is shown as unknown unless the user's book record for
				// this card has a non-zero value for it. Without a book record, both are unknown.
				var isRelaseKirameki = true;
				var isRelaseTokimeki = true;
				var userBookData = UserService.StoredData.book.Find(d => d.card_id == this.userCardData.card_id);
				if (userBookData != null) {
					if (userBookData.kirameki != 0) isRelaseKirameki = false;
					if (userBookData.tokimeki != 0) isRelaseTokimeki = false;
				}
				// Three thumbnails are created on each entry and placed into the loading slots of
				// the card group. Leaving deletes them.
				this.awakeningCardThumbnailBase = CreateCardThumbnail(this.userCardData, CardResourceIndex.Defalut, false);
				this.awakeningCardThumbnailBase.transform.SetParent(this.controllerAwakeningCardGroup.GetRectTransformLoadingBase(), false);
				this.awakeningCardThumbnailKirameki = CreateCardThumbnail(this.userCardData, CardResourceIndex.Kirameki, isRelaseKirameki);
				this.awakeningCardThumbnailKirameki.transform.SetParent(this.controllerAwakeningCardGroup.GetRectTransformLoadingKirameki(), false);
				this.awakeningCardThumbnailTokimeki = CreateCardThumbnail(this.userCardData, CardResourceIndex.Tokimeki, isRelaseTokimeki);
				this.awakeningCardThumbnailTokimeki.transform.SetParent(this.controllerAwakeningCardGroup.GetRectTransformLoadingTokimeki(), false);
				// The item flags are recomputed from the current inventory and the current
				// userCardData before the buttons are chosen.
				foreach (var itemNode in this.itemList) {
					this.DecideButotnItemNode(itemNode);
					itemNode.instance.SetActive(true);
					itemNode.controller.SetItemName(itemNode.itemName);
					itemNode.controller.SetItemDescription(itemNode.itemDescription);
					itemNode.controller.EnableNewBadge(false);
					// Every button is cleared first, then exactly one is enabled. The choices are
					// Use (active and held), Buy (active and sold), inverted Use (active but
					// neither), inverted Buy (inactive and sold) or inverted Use (otherwise).
					itemNode.controller.AllButtonNotActive();
					if (itemNode.isActive == true) {
						if (itemNode.isUse == true) {
							itemNode.controller.EnableButtonUse(true);
							// Taps only act while AwakeningUseItem is the current state. Taps
							// arriving while the dialog or the request is in progress are ignored.
							itemNode.controller.SetOnClickActionButtonUse((transigion) => {
								if (this.stateMachine.StateID == (int)CardDetailsStatusManager.Page.AwakeningUseItem) {
									this.GotoNextItemUseConfirm(itemNode);
								}
							});
						} else if (itemNode.isBuy == true) {
							itemNode.controller.EnableButtonBuy(true);
							itemNode.controller.SetOnClickActionButtonBuy((transigion) => {
								if (this.stateMachine.StateID == (int)CardDetailsStatusManager.Page.AwakeningUseItem) {
									this.GotoNextJumpShopScene(transigion);
								}
							});
						} else {
							itemNode.controller.EnableButtonInvertUse(true);
						}
					} else {
						if (itemNode.isBuy == true) {
							itemNode.controller.EnableButtonInvertBuy(true);
						} else {
							itemNode.controller.EnableButtonInvertUse(true);
						}
					}
					itemNode.controller.SetItemNum(itemNode.itemQuantity);
					// Puts the loaded texture on the row's icon and destroys the row's loading
					// icon.
					Action<string, string, ItemNode> itemIconLoadComplete = (dataPath, inDataName, _itemNode) => {
						_itemNode.controller.SetTextureLoadingItemIcon(AsyncLoadingManager.Instance.GetData<Texture2D>(dataPath, inDataName));
						_itemNode.controller.EnableLoadingItemIcon(true);
						UnityEngine.GameObject.Destroy(_itemNode.loadingIcon);
					};
					var assetName = MasterUtil.GetItemIconFileName(itemNode.masterItem);
					// The icon is requested only when it is not already loaded in the EXCLUSION_3
					// queue. In that case a loading icon is shown and the real icon stays hidden
					// until the request completes.
					if (AsyncLoadingManager.Instance.IsExistLoadedData(LoadObject.LoadingQueueType.EXCLUSION_3, assetName, null) == false) {
						itemNode.loadingIcon = LoadingIcon.CreateLoadingIcon(itemNode.controller.GetTransformLoadingItemIcon(), Vector3.zero);
						itemNode.controller.EnableObjectLoadingItemIcon(true);
						itemNode.controller.EnableLoadingItemIcon(false);
						AsyncLoadingManager.Instance.Request(LoadObject.LoadingQueueType.EXCLUSION_3, AsyncLoadingManager.Category.AssetBundle, assetName, assetName, AsyncLoadingManager.Option.None, (req) => {
							itemIconLoadComplete(req.dataPath, req.inDataName, itemNode);
						});
					}
					// Rows are reparented into the item group content after being filled, and are
					// detached again when leaving.
					itemNode.instance.transform.SetParent(controllerAwakeningUseItemGroup.GetTransformContent(), false);
				}
			} else {
				// Leaving drops the pending and loaded icon data in EXCLUSION_3, so the next entry
				// requests the icons again.
				AsyncLoadingManager.Instance.ClearRequest(LoadObject.LoadingQueueType.EXCLUSION_3);
				AsyncLoadingManager.Instance.ClearLoadedData(LoadObject.LoadingQueueType.EXCLUSION_3);
				this.controllerAwakeningCardGroup.EnableLoadingBase(false);
				this.controllerAwakeningCardGroup.EnableLoadingKirameki(false);
				this.controllerAwakeningCardGroup.EnableLoadingTokimeki(false);
				// Each thumbnail is detached before deletion and its field is cleared.
				this.awakeningCardThumbnailBase.transform.SetParent(null, false);
				this.awakeningCardThumbnailBase.DeleateCardThumbnailListNode();
				this.awakeningCardThumbnailBase = null;
				this.awakeningCardThumbnailKirameki.transform.SetParent(null, false);
				this.awakeningCardThumbnailKirameki.DeleateCardThumbnailListNode();
				this.awakeningCardThumbnailKirameki = null;
				this.awakeningCardThumbnailTokimeki.transform.SetParent(null, false);
				this.awakeningCardThumbnailTokimeki.DeleateCardThumbnailListNode();
				this.awakeningCardThumbnailTokimeki = null;
				// Hides each row, turns off the buttons its flags could have enabled, and detaches
				// it from the content.
				foreach (var itemNode in this.itemList) {
					itemNode.instance.SetActive(false);
					if (itemNode.isActive == true) {
						if (itemNode.isBuy == true) {
							itemNode.controller.EnableButtonBuy(false);
						}
						if (itemNode.isUse == true) {
							itemNode.controller.EnableButtonUse(false);
						}
					} else {
						if (itemNode.isBuy == true) {
							itemNode.controller.EnableButtonInvertBuy(false);
						}
						if (itemNode.isUse == true) {
							itemNode.controller.EnableButtonInvertUse(false);
						}
					}
					itemNode.instance.transform.SetParent(null, false);
					itemNode.controller.EnableObjectLoadingItemIcon(false);
					itemNode.controller.EnableLoadingItemIcon(false);
				}
			}
		}

		/// <summary>
		/// For a locked photo, switches to the PhotoDialog page and shows the condition in an OK
		/// dialog. OK returns to the Photo page through ActionDialogPhoto.
		/// </summary>
		private void DispDialogPhotoNode(PhotoNode photoNode) {
			if (photoNode.isOpen == false) {
				this.ChangePage(CardDetailsStatusManager.Page.PhotoDialog);
				CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.PhotoDialog);
				var dialog = DialogManager.CreateOkDialog(
					CardDetailsStatusManager.LabelThumbnailReleaseConditionTitle,
					photoNode.openCondision,
					"Dialog/LabelOkButton",
					this.ActionDialogPhoto,
					false,
					InteractableMask.Default
					);
				// The back key is redirected to the dialog. AddTo ties that subscription to this
				// component's GameObject.
				BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
			} else {
				// For an open photo, the delegate is called only when one is registered and the
				// photo is not already equipped. The equip badge then moves to this photo.
				if ((photoNode.onClickPhoto != null) && (photoNode.isEquip == false)) {
					photoNode.onClickPhoto(photoNode.resourceIndex);
					// All badges are cleared before this photo's badge is set, so at most one
					// photo shows the badge.
					foreach (var node in this.cardStatusData.photoList) {
						node.isEquip = false;
						node.controller.EnableEquipBadge(false);
					}
					photoNode.isEquip = true;
					photoNode.controller.EnableEquipBadge(true);
				}
			}
		}

		/// <summary>
		/// OK action of the photo condition dialog. It returns both this panel and
		/// CommonCardDetailsManager to their normal states.
		/// </summary>
		private void ActionDialogPhoto() {
			this.ChangePage(CardDetailsStatusManager.Page.Photo);
			CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.Top);
		}

		/// <summary>
		/// Only locked voices open a dialog. Open voices are played directly by the click handler
		/// in SetupVoice.
		/// </summary>
		private void DispDialogVoiceNode(VoiceNode voiceNode) {
			if (voiceNode.isOpen == false) {
				this.ChangePage(CardDetailsStatusManager.Page.VoiceDialog);
				CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.VoiceDialog);
				var dialog = DialogManager.CreateOkDialog(
					CardDetailsStatusManager.LabelVoiceReleaseConditionTitle,
					voiceNode.openCondition,
					"Dialog/LabelOkButton",
					this.ActionDialogVoice,
					false,
					InteractableMask.Default
					);
				BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
			}
		}

		/// <summary>
		/// OK action of the voice condition dialog, mirroring ActionDialogPhoto for the Voice page.
		/// </summary>
		private void ActionDialogVoice() {
			this.ChangePage(CardDetailsStatusManager.Page.Voice);
			CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.Top);
		}

		/// <summary>
		/// Forwards to the parent visibility callback, if one was given to Open.
		/// </summary>
		private void SetActiveParent(bool isActive) {
			if (this.actionParentNotActive != null) {
				this.actionParentNotActive(isActive);
			}
		}

		/// <summary>
		/// Jumps to the story scene. Nothing happens if no launcher argument can be built for this
		/// card and story.
		/// </summary>
		private void PlayCardStory(StoryData storyData, TransisionAnimationController transition = null) {
			var storyArgs = StoryLauncherArg.Create(this.userCardData.id, storyData.masterStory.id);
			if (storyArgs == null) {
				return;
			}

			// The page and scroll position are saved before leaving, so that reopening with the
			// same RestoreData comes back here.
			this.MakeRestoreData();

			if (this.actionExitSceneForPlayAdventure != null) {
				this.actionExitSceneForPlayAdventure();
			}

			// The story is marked as played before the scene switch is set up.
			CardStoryPlayedManager.Played(this.userCardData.id, storyData.masterStory);
			this.parentScene.SetNextScene("albumstory", transition, false);
			this.parentScene.SetJumpArg(storyArgs);
			// IsDone is kept false while the coroutine preloads. The preload callback then puts
			// back the value saved here.
			var saveDone = this.parentScene.IsDone;
			this.parentScene.IsDone = false;
			var couroutine = StartCoroutine(this.CoroutineStoryDLIndicator(storyArgs, saveDone));
		}

		/// <summary>
		/// While the preload runs, back key clicks are ignored and the DLIndicator interaction mask
		/// is on. The mask is turned off after PreLoad finishes, and the back key ignore ends when
		/// the using block is left.
		/// </summary>
		private IEnumerator CoroutineStoryDLIndicator(StoryLauncherArg arg, bool saveDone) {
			using (BackKeyEvent.AsInterface().IgnoreClick()) {
				SharedInteractableMask.MaskOn(InteractableMask.DLIndicator);
				yield return arg.PreLoad(() => { this.parentScene.IsDone = saveDone; });
				SharedInteractableMask.MaskOff(InteractableMask.DLIndicator);
			}
		}

		/// <summary>
		/// Marks the parent scene done and targets the menu scene with the Shop part as the jump
		/// argument.
		/// </summary>
		private void GotoNextJumpShopScene(TransisionAnimationController transition = null) {
			this.parentScene.IsDone = true;
			this.parentScene.SetNextScene("menu", transition, false);
			this.parentScene.SetJumpArg<object>(MenuRoot.MenuParts.Shop);
		}

		/// <summary>
		/// selectUseItem has to be set before the state change, because the dialog's enter callback
		/// reads it.
		/// </summary>
		private void GotoNextItemUseConfirm(ItemNode node) {
			this.selectUseItem = node;
			this.stateMachine.SetNext((int)CardDetailsStatusManager.Page.AwakeningUseItemDialog);
		}

		private void GotoNextItemUseRequest() {
			this.stateMachine.SetNext((int)CardDetailsStatusManager.Page.AwakeningUseItemRequest);
		}

		/// <summary>
		/// Waits for the server's awakening request for one unit of the selected item.
		/// </summary>
		private IEnumerator UpdateRequestUseItem() {
			yield return CardService.RequestPostEnhanceAwake(userCardData.id, selectUseItem.masterItem.id, 1);
			// After the request, the item page is requested again and the card is reloaded from
			// UserService, so later page entries see the new kirameki and tokimeki.
			this.stateMachine.SetNext((int)CardDetailsStatusManager.Page.AwakeningUseItem);
			this.userCardData = UserService.GetCard(userCardData.id);
		}

		/// <summary>
		/// Writes only when a RestoreData was passed to Open. It stores the current state ID and
		/// the current normalized scroll position, and it leaves dispCardStoryMasterID as the
		/// caller set it.
		/// </summary>
		private void MakeRestoreData() {
			if (this.restoreData != null) {
				this.restoreData.isEnable = true;
				this.restoreData.page = this.stateMachine.StateID;
				this.restoreData.cardStoryScrollYPosition = this.scrollRectStoryList.verticalNormalizedPosition;
			}
		}

		/// <summary>
		/// Kirameki and Tokimeki map to their awakening thumbnail types. Every other index uses
		/// Normal.
		/// </summary>
		public static Icon.ThumbnailIconController CreateCardThumbnail(Dorvatro.Card userCard, CardResourceIndex cardResourceIndex, bool isUnknown) {
			var thumbnailType = Icon.ThumbnailIconController.ThumbnailType.Normal;
			switch (cardResourceIndex) {
			case CardResourceIndex.Kirameki: thumbnailType = Icon.ThumbnailIconController.ThumbnailType.AwakeningKirameki; break;
			case CardResourceIndex.Tokimeki: thumbnailType = Icon.ThumbnailIconController.ThumbnailType.AwakeningTokimeki; break;
			}
			// Passes the static instance as the third argument, starts loading the thumbnail and
			// hides the badge, then applies the unknown flag.
			var controller = Icon.ThumbnailIconController.CreateCardThumbnailListNode(userCard, thumbnailType, instance);
			controller.Initialize();
			controller.RequestLoadThumbnail();
			controller.EnableBadge(false);
			controller.EnableUnkown(isUnknown);
			return controller;
		}

		/// <summary>
		/// Toggles the close button's whole GameObject, while EnableCloseButton toggles only the
		/// component's enabled flag.
		/// </summary>
		public void ActiveCloseButton(bool active) {
			this.closeButton.gameObject.SetActive(active);
		}

		public void EnableCloseButton(bool enabled) {
			this.closeButton.enabled = enabled;
		}

		/// <summary>
		/// Adds the click listener and routes the back key to the same close button.
		/// </summary>
		public void AddCloseButtonListener(UnityAction call) {
			this.closeButton.AddOnClick(call);
			BackKeyEvent.AsInterface().RedirectTo(this.closeButton);
		}

		/// <summary>
		/// State kept by the caller across a scene change. Open reads it once and clears isEnable,
		/// and MakeRestoreData sets it again before a story plays.
		/// </summary>
		public class RestoreData {
			public bool isEnable;
			/// <summary>
			/// A Page value stored as an int state ID.
			/// </summary>
			public int page;
			/// <summary>
			/// The ScrollRect's vertical normalized position, where 1 is the top.
			/// </summary>
			public float cardStoryScrollYPosition;
			/// <summary>
			/// Story to scroll to on restore. 0 means the first unlocked new story is targeted
			/// instead.
			/// </summary>
			public long dispCardStoryMasterID;
		}

		/// <summary>
		/// The values double as state machine IDs and are stored as ints in RestoreData, so
		/// reordering them changes what saved pages mean.
		/// </summary>
		public enum Page {
			None,
			Parameter,
			Photo,
			Voice,
			CardStory,
			PassiveSkillDetails,
			PhotoDialog,
			VoiceDialog,
			AwakeningUseItem,
			AwakeningUseItemDialog,
			AwakeningUseItemRequest,
		}

		/// <summary>
		/// A passive skill row, holding its display index (1 or 2), its text, and the row object
		/// with its controller.
		/// </summary>
		private class PassiveSkillNode {
			public int index;
			public string text;

			public GameObject instance;
			public BonusUtilitySimpleListNodeController controller;
		}

		/// <summary>
		/// A photo entry in the data list, paired with its instantiated row and controller.
		/// </summary>
		private class PhotoNode {
			public CardResourceIndex resourceIndex;
			public bool isOpen;
			public bool isEquip;
			/// <summary>
			/// Localized lock message. It is empty when the photo is open.
			/// </summary>
			public string openCondision;
			/// <summary>
			/// Set only through RegisterOnClickPhotoDelegate. It stays null otherwise, and taps on
			/// open photos then do nothing.
			/// </summary>
			public Action<CardResourceIndex> onClickPhoto;

			public GameObject instance;
			public PhotoCardListNodeController controller;
			public GameObject loadIcion;
		}

		/// <summary>
		/// A voice entry. isSkill marks the skill voice, which is always listed first.
		/// </summary>
		private class VoiceNode {
			public bool isOpen;
			public bool isSkill;
			public string text;
			public string openCondition;
			/// <summary>
			/// Playable index produced by VoiceParse.GetCardVoiceIndex.
			/// </summary>
			public int voiceIndex;

			public GameObject instance;
			public SkillVoiceListNodeController controller;
		}

		/// <summary>
		/// Display data for one story, prepared in MakeCardStoryStoryData.
		/// </summary>
		private class StoryData {
			public long storyID;
			public string condition;
			public string storyTitle;
			public MasterUtil.StoryMediaType mediaType;
			public bool isLock;
			/// <summary>
			/// True when the user has no record of this story for this card. Only unlocked new
			/// stories count for badges and scroll targets.
			/// </summary>
			public bool isNew;
			public Quanonia.Story masterStory;
		}

		/// <summary>
		/// One row of the story list: a Normal story, an Awakening pair, or a Branch divider.
		/// </summary>
		private class CardStoryNode {
			public CardStoryListNodeController.NodeType nodeType;
			/// <summary>
			/// Filled by SetupCardStory from the controller and read by LateUpdate.
			/// </summary>
			public float nodeHeight;
			/// <summary>
			/// Slot 0 holds the Normal or Awakening story and slot 1 the paired type 3 story.
			/// Branch rows leave both slots null, and Normal rows leave slot 1 null.
			/// </summary>
			public StoryData[] storyData = new StoryData[2];

			public GameObject instance;
			public CardStoryListNodeController controller;
		}

		/// <summary>
		/// One awakening item row. Its flags are recomputed by DecideButotnItemNode on each entry
		/// to the awakening page.
		/// </summary>
		public class ItemNode {
			public string itemName;
			public string itemDescription;
			/// <summary>
			/// True when the item can raise the card's awakening value under the rules in
			/// DecideButotnItemNode.
			/// </summary>
			public bool isActive;
			public bool isUse;
			public bool isBuy;
			public long itemQuantity;
			public Quanonia.Item masterItem;
			public GameObject loadingIcon;

			public GameObject instance;
			public ItemListNodeController controller;
		}

		//////////////////////
		// Private variable //
		//////////////////////
		private Util.StateMachine stateMachine = new Util.StateMachine();

		/// <summary>
		/// A snapshot of the card built once per Open, together with the node lists that own the
		/// instantiated rows.
		/// </summary>
		private class CardStatusData {
			public long cardLevel;
			public long cardMaxLevel;
			public float nextExpRatio;
			public long limitBreak;
			public long skillID;
			public long skillLevel;
			public long skillMaxLevel;
			public float skillNextExpRatio;
			public long scoreAttribute;
			public string skillName;
			public string skillDescription;

			/// <summary>
			/// Each count is recorded after its list is built, and the story count includes
			/// dividers.
			/// </summary>
			public int maxPhotoNum;
			public int maxVoiceNum;
			public int maxCardStoryNum;

			public List<PassiveSkillNode> passiveSkillList = new List<PassiveSkillNode>();
			public List<PhotoNode> photoList = new List<PhotoNode>();
			public List<VoiceNode> voiceList = new List<VoiceNode>();
			public List<CardStoryNode> cardStoryList = new List<CardStoryNode>();
		}

		/// <summary>
		/// The card being shown. UpdateRequestUseItem replaces it after an item is used.
		/// </summary>
		private Dorvatro.Card userCardData;
		private CardStatusData cardStatusData = new CardStatusData();
		/// <summary>
		/// One node per awakening item. DestroyInstance sets the list to null.
		/// </summary>
		private List<ItemNode> itemList = new List<ItemNode>();
		private Action actionExitSceneForPlayAdventure;
		private Action<bool> actionParentNotActive;
		private ManagerBase parentScene;
		private GameObject root;
		private GameObject cameraBase;
		/// <summary>
		/// Null unless the RestoreData overload of Open was used. MakeRestoreData writes only when
		/// it is set.
		/// </summary>
		private RestoreData restoreData;
		private bool isSetForceCardStoryScrollYPosition = false;
		/// <summary>
		/// Lies outside the 0 to 1 normalized range, so any stored value of 2 or more means no
		/// scroll position is waiting to be applied.
		/// </summary>
		private const float CardStoryScrollYPositionDefault = 2;
		private float cardStoryScrollYPosition = CardStoryScrollYPositionDefault;
		/// <summary>
		/// Set by Open, consumed by the first LateUpdate that runs.
		/// </summary>
		private bool isRequestFirstTimeCalculationStoryScrollYPosition = false;
		/// <summary>
		/// 0 targets the first unlocked new story. Any other value targets the row holding that
		/// master story.
		/// </summary>
		private long dispCardStoryMasterID = 0;


		//////////////////////
		// Instance & Clone //
		//////////////////////
		private GameObject instanceSkillIcon;
		private SkillIconNodeController controllerSkillIcon;
		private GameObject instanceAwakeningMeter;
		private GameObject instanceKiramekiBranch;
		private GameObject instanceTokimekiBranch;
		private AwakeningMeterController controllerAwakeningMetar;
		private KiramekiBranchController controllerKiramekiBranch;
		private TokimekiBranchController controllerTokimekiBranch;

		//////////////
		// For Page //
		//////////////
		//---Awakening Change Page---//
		private GameObject instanceBottomReturnBtn;
		private GameObject instanceAwakeningCardGroup;
		private GameObject instanceAwakeningUseItemGroup;
		private GameObject instanceAwakeningMeterAwakeningChange;
		private GameObject instanceKiramekiBranchAwakeningChange;
		private GameObject instanceTokimekiBranchAwakeningChange;
		private BottomReturnBtnController controllerBottomReturnBtn;
		private AwakeningCardGroupController controllerAwakeningCardGroup;
		private AwakeningUseItemGroupController controllerAwakeningUseItemGroup;
		private AwakeningMeterController controllerAwakeningMetarAwakeningChange;
		private KiramekiBranchController controllerKiramekiBranchAwakeningChange;
		private TokimekiBranchController controllerTokimekiBranchAwakeningChange;

		/// <summary>
		/// Created on each entry to the awakening page, and deleted and nulled when leaving it.
		/// </summary>
		private Icon.ThumbnailIconController awakeningCardThumbnailBase;
		private Icon.ThumbnailIconController awakeningCardThumbnailKirameki;
		private Icon.ThumbnailIconController awakeningCardThumbnailTokimeki;
		/// <summary>
		/// Set by GotoNextItemUseConfirm. The dialog and the request both read it.
		/// </summary>
		private ItemNode selectUseItem;
	}
}
