/*
 * Drives the screen for editing one five-slot unit. The user picks slots and cards from a
 * scrollable list of owned cards, then swaps, clears or auto-fills slots and posts the result to
 * the unit service. Each slot keeps two CardInfo records: CardInfoEditing for what is shown now
 * and CardInfoEdited for the last fixed state. Their difference drives the confirm button, the
 * per-attribute potential display and the leave-scene prompt. Clicks on slots, the empty button
 * and list thumbnails all pass through a two-step state machine held in state, selectIdx and
 * selectThumbnailUid, and ReleaseSelect returns it to SelectFirst and refreshes the dependent
 * views.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening.Core;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;

namespace Assets.Scripts.Application.Menu.Member
{
	/// <summary>
	/// OnInitailize wires listeners and creates shared objects once. OnSetActive and OnSetDeactive
	/// pair up around each showing, and OnSetDeactive leaves a RestoreData snapshot in the scene
	/// model for the next OnSetActive.
	/// </summary>
	public class MemberUnitEditController : MemberControllerBase
	{
		#region members
		/// <summary>
		/// One slot of the unit, bound in the inspector. Its Idx is the slot position that its
		/// click handlers pass back to SelectUnitThumbnail.
		/// </summary>
		[Serializable]
		public class UnitMember
		{
			public Transform Node;

			[SerializeField]
			private UI.UIButton buttonEmpty;
			[SerializeField]
			private UnityEngine.UI.Image ImgEmptyObject;
			[SerializeField]
			private GameObject objSelect;

			[NonSerialized]
			public CardThumbnailBaseController UnitThumbnailBase;
			[NonSerialized]
			public CardInfo CardInfoEditing;
			[NonSerialized]
			public CardInfo CardInfoEdited;

			private MemberUnitEditController parent;

			/// <summary>
			/// UpdateUnit calls Initialize for every slot on each unit switch, so this flag keeps
			/// the setup from running more than once.
			/// </summary>
			private bool isInitialize;

			public int Idx { get; private set; }

			/// <summary>
			/// Without the guard, buttonEmpty would gain one more listener per call and the two
			/// CardInfo records would be replaced, losing the fixed state.
			/// </summary>
			public void Initialize(MemberUnitEditController parent, int idx)
			{
				if (!isInitialize)
				{
					Idx = idx;
					this.parent = parent;
					buttonEmpty.onClick.AddListener(() => parent.SelectUnitThumbnail(Idx));
					isInitialize = true;
					
					// Both records start from CardInfo(null) so later Set calls always have an
					// object to write into.
					CardInfoEditing = new CardInfo(null);
					CardInfoEdited = new CardInfo(null);
					SetSelect(false);
				}
			}

			/// <summary>
			/// A null card shows the empty placeholder and clears any existing thumbnail without
			/// releasing it. A real card reuses the thumbnail, creating it on the first real card
			/// after DestroyCard or start-up.
			/// </summary>
			public void SetCard(Dorvatro.Card card)
			{
				if (card == null)
				{
					if(UnitThumbnailBase != null)
						UnitThumbnailBase.SetCardData(null, null, null);
					ImgEmptyObject.gameObject.SetActive(true);
				}
				else
				{
					ImgEmptyObject.gameObject.SetActive(false);
					if (UnitThumbnailBase == null)
					{
						// The thumbnail is created here, so its tap and long-press handlers are
						// registered once per thumbnail instance.
						UnitThumbnailBase = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.CharacterCard, AsyncLoading.AsyncLoadingManager.Option.None);
						UnitThumbnailBase.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
						UnitThumbnailBase.IconType = ThumbnailIconController.ThumbnailType.Member;
						UnitThumbnailBase.AddOnClickAction(_ => parent.SelectUnitThumbnail(Idx));
						UnitThumbnailBase.AddOnLongPressAction(
							(thumbnail) =>
							{
								if (thumbnail.UserCard == null)
									return;
								// Flags the parent so OnSetDeactive writes a restore snapshot and
								// the current edit survives the trip to the card detail screen.
								parent.IsRestored = true;
								MemberSceneManager.Instance.OpenCardDetail(thumbnail.UserCard, thumbnail.MasterCard);
							});
						UnitThumbnailBase.gameObject.SetActive(true);
						// SetParent with false keeps local values, so the zero local position that
						// follows centres the thumbnail on the slot node.
						UnitThumbnailBase.transform.SetParent(Node, false);
						UnitThumbnailBase.transform.localPosition = Vector3.zero;
					}
					UnitThumbnailBase.SetCardData(card, null, null);
				}
				// Runs in both branches, so CardInfoEditing always matches what the slot shows.
				CardInfoEditing.Set(card);
			}

			/// <summary>
			/// Releases only the thumbnail. CardInfoEditing is left alone, which lets OnSetDeactive
			/// still read each slot's card after all thumbnails are gone.
			/// </summary>
			public void DestroyCard()
			{
				if(UnitThumbnailBase != null)
				{
					UnitThumbnailBase.Release();
					UnitThumbnailBase = null;
				}
			}

			public void SetSelect(bool isSelect)
			{
				if (objSelect == null)
					return;
				objSelect.SetActive(isSelect);
			}
		}

		/// <summary>
		/// Written by OnSetDeactive and read by OnSetActive. isRestore marks a pending full restore
		/// and is cleared once used, while AnchoredPosition is reapplied whenever the object
		/// exists.
		/// </summary>
		public class RestoreData
		{
			public Vector2 AnchoredPosition;
			public State State;
			public int SelectIdx;
			public int SelectUnitIdx;
			public long SelectThumbnailUid;
			public long[] UnitUids;
			public bool isRestore;
		}

		/// <summary>
		/// SelectFirst means nothing is picked yet. Each other value records what kind of first
		/// pick is waiting for a second. UpdateGuide uses the numeric value as an index into
		/// TermGuide.
		/// </summary>
		public enum State
		{
			SelectFirst,
			SelectSecondSelectUnit,
			SelectSecondSelectCard,
			SelectSecondSelectEmpty,
		}
		public State state { get; private set; }

		/// <summary>
		/// Slot index of the middle of the five slots. A unit can be confirmed or made active only
		/// while this slot holds a card.
		/// </summary>
		const int CenterPos = 2;

		/// <summary>
		/// When positive and present in unitCardList, OnClickRecommendedButton puts this card in
		/// the centre instead of the top scorer.
		/// </summary>
		public long ForceCenterId;
		/// <summary>
		/// Slot indices in the order OnClickRecommendedButton fills them. The first entry equals
		/// CenterPos.
		/// </summary>
		readonly int[] recommendPriorityList = new int[5] {2, 1, 3, 0, 4}; // センター -> 左隣り -> 右隣り -> 右2 -> 左2
		/// ガイドライン用ローカライズキー
		public static readonly string[] TermGuide = new string[] {
			"Member/LabelCardEditGuideLine",
			"Member/LabelCardEditGuideLineChange"
		};
		/// <summary>
		/// Used as a format string with selectUnitIdx as its only argument.
		/// </summary>
		const string TermUnit = "Member/LabelUnitEdutNumber";
		#endregion members

		/// <summary>
		/// Prefab instantiated once into the list content to act as the "empty" pick.
		/// </summary>
		[SerializeField]
		private GameObject objCardEmptyOrg;
		[SerializeField]
		private Transform content;
		// ユニットカード
		[SerializeField]
		private List<UnitMember> unitMemberList;
		// カードリスト
		[SerializeField]
		private CardScrollListController listWindow;
		// ソート・決定エリア
		[SerializeField]
		private Assets.Scripts.Application.Menu.Member.Common.CardListButtonController cardlistButtonContller;
		[SerializeField]
		private UI.UIButton buttonAllEmpty;
		[SerializeField]
		private UI.UIButton buttonRecommended;
		[SerializeField]
		private UI.UIButton buttonChangeLeft;
		[SerializeField]
		private UI.UIButton buttonChangeRight;
		/// <summary>
		/// One page indicator per unit. Its Count also sets the highest selectable unit index,
		/// counted from 1.
		/// </summary>
		[SerializeField]
		private List<Image> imgPageActiveList;
		/// <summary>
		/// These three lists are indexed by attribute slot 0 to 4, in step with the arrays in
		/// UpdatePotential.
		/// </summary>
		[SerializeField]
		private List<UI.UINumberText> numberTextPotentialList;
		[SerializeField]
		private List<GameObject> objPotentialUpList;
		[SerializeField]
		private List<GameObject> objPotentialDownList;
		public Color ColorPotentialNormal = Color.white;
		public Color ColorPotentialOutlineNormal = Color.black;
		public Color ColorPotentialUp = Color.green;
		public Color ColorPotentialOutlineUp = Color.green;
		public Color ColorPotentialDown = Color.red;
		public Color ColorPotentialOutlineDown = Color.red;
		[SerializeField]
		private UI.InputSwiper swiperUnitChange;
		[SerializeField]
		private I2.Loc.Localize locMidleGuideLine;
		[SerializeField]
		private List<RectTransform> rectGuideLineList;
		[SerializeField]
		private RectTransform rectTransUnitGroup;
		[SerializeField]
		private UnityEngine.UI.Text textUnitNumber;

		/// <summary>
		/// Slot picked while in SelectSecondSelectUnit. ReleaseSelect sets it to -1.
		/// </summary>
		private int selectIdx;

		/// <summary>
		/// Unit index counted from 1. It is matched against the unit service's idx and the user's
		/// active_unit.
		/// </summary>
		private int selectUnitIdx;

		[SerializeField]
		private GameObject objSelectThumbnailOrg;
		/// <summary>
		/// A single highlight object shared by list thumbnails and the empty button, so at most one
		/// pick is highlighted at a time.
		/// </summary>
		private GameObject objSelectThumbnail;
		/// <summary>
		/// User card id picked from the list. It is 0 when nothing is picked.
		/// </summary>
		private long selectThumbnailUid;
		
		/// <summary>
		/// Resting position of the slot group, captured before any slide animation moves it.
		/// </summary>
		private Vector2 baseUnitGroupPos;

		private RectTransform transEmptyButton;

		[SerializeField]
		float timeUnitChangeMove = 0.2f;
		[SerializeField]
		Vector2 vecUnitChangeMove = new Vector2(100, 0);
		[SerializeField]
		Ease easeUnitChangeMove = Ease.InQuad;

		/// <summary>
		/// Set by the request's error callback to break StartConfrimUnit out of its wait loops and
		/// to skip the final ReleaseSelect.
		/// </summary>
		private bool hasErrorOnConfirm;

		/// <summary>
		/// While non-null, the recommended button forces the confirm button on. The first confirm
		/// completes it and clears it.
		/// </summary>
		public IObserver<Unit> OnSetUnitOnce { get; set; }
		/// <summary>
		/// The user's cards whose master member_id is nonzero. It is rebuilt in each OnSetActive
		/// and feeds both list sorting and the recommended fill.
		/// </summary>
		private List<Dorvatro.Card> unitCardList;

		protected override void OnInitailize()
		{
			gameObject.SetActive(true);
			// リスト
			var sceneName = MemberSceneManager.Instance.GetScene().GetSceneName();
			var stateName = SceneState.UnitEdit.ToString();
			// Sort settings are loaded under this scene and state name, so this screen keeps its
			// own saved order. The callback re-sorts unitCardList whenever the settings change.
			cardlistButtonContller.OnInitailize(
				cardlistButtonContller.Load(sceneName, stateName, new Dialog.SortFilterDialog.SettingOption
					{
						defaultSortType = Dialog.SortFilterDialog.SortType.LabelRarityOrder,
						defaultSortOder = false
					}
				).savedata,
				(savedata) =>
				{
					var sortList = Assets.Scripts.Application.Dialog.SortFilterDialog.SortList(unitCardList, savedata.order, savedata.setting);
					listWindow.SetUnitList(sortList, savedata.setting.sortType);
				});
			listWindow.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
			// 決定・取り消し
			cardlistButtonContller.InitializeConfirm(true, false);
			cardlistButtonContller.Confrm.ButtonConfirm.onClick.AddListener(OnClickConfirmButton);
			buttonAllEmpty.onClick.AddListener(OnClickAllEmptyButton);
			buttonRecommended.onClick.AddListener(OnClickRecommendedButton);
			// カード入れ替え
			buttonChangeLeft.onClick.AddListener(OnClickChangeUnitLeft);
			buttonChangeRight.onClick.AddListener(OnClickChangeUnitRight);
			// Swipes are mapped opposite to the buttons: a left swipe moves to the next unit.
			swiperUnitChange.onSwipeLeft = OnSwipeLeft;
			swiperUnitChange.onSwipeRight = OnSwipeRight;
			// 空データ
			var objEmptyCard = Instantiate(objCardEmptyOrg);
			objEmptyCard.transform.SetParent(content, false);
			transEmptyButton = objEmptyCard.GetComponent<RectTransform>();
			var emptyButton = objEmptyCard.GetComponent<UI.UIButton>();
			if (emptyButton != null)
			{
				emptyButton.onClick.AddListener(OnClickEmptyButton);
			}
			// 縦移動アニメ用
			baseUnitGroupPos = rectTransUnitGroup.anchoredPosition;
			// リストで選択されているカードのエフェクト
			objSelectThumbnail = Instantiate(objSelectThumbnailOrg);
			objSelectThumbnail.SetActive(false);
			
			base.OnInitailize();
		}
		
		/// <summary>
		/// Order matters: the server unit is loaded and fixed as the baseline first, and any
		/// restore snapshot is then written over the editing cards only. Restored edits therefore
		/// show as unsaved changes.
		/// </summary>
		public override void OnSetActive()
		{
			// Lets the scene manager ask IsInterruptLeaveScene before leaving and run
			// StartIntermediateLeaveScene when it returns true.
			MemberSceneManager.Instance.SetInterruptNextScene(IsInterruptLeaveScene, StartIntermediateLeaveScene);

			var data = MySceneModel.EditData;
			if(data != null && data.isRestore)
				selectUnitIdx = data.SelectUnitIdx;
			else
				selectUnitIdx = (int)Service.UserService.StoredData.user.active_unit;
			UpdateUnit();
			ReleaseSelect();

			unitCardList = Service.UserService.StoredData.card.FindAll(c => MasterUtil.GetCardMaster(c).member_id != 0);
			var savedata = cardlistButtonContller.SettingData.savedata;
			var sortList = Dialog.SortFilterDialog.SortList(
				unitCardList,
				savedata.order,
				savedata.setting);

			// The callbacks are reassigned on every activation, replacing the ones set last time.
			listWindow.OnSetThumbnailIconPartsCallBack =
				thumbnail => OnSetThumbnailIconParts(thumbnail);

			listWindow.OnSetCardThumbnailCallBack =
				thumbnail => OnSetCardThumnbail(thumbnail);

			listWindow.OnLongClickCallBack =
				(thumbnail) =>
				{
					IsRestored = true;
					MemberSceneManager.Instance.OpenCardDetail(thumbnail.UserCard, thumbnail.MasterCard);
				};

			listWindow.OnClickCallBack =
				(thumbnail) =>
				{
					OnClickCardListThumbnail(thumbnail);
				};

			listWindow.SetSortType(savedata.setting.sortType);
			
			if (data != null)
			{
				if(data.isRestore)
				{
					// A stored id of 0 or less restores an empty slot.
					for (var i = 0; i < unitMemberList.Count; i++)
					{
						var member = unitMemberList[i];
						member.SetCard(
							data.UnitUids[i] <= 0
								? null
								: Service.CardService.CardList.Find(card => card.id == data.UnitUids[i]));
					}
					UpdatePotential();
					switch(data.State)
					{
						// State is SelectFirst after ReleaseSelect, so this call re-enters
						// SelectSecondSelectUnit for the saved slot.
						case State.SelectSecondSelectUnit:
							if (data.SelectIdx > -1)
								SelectUnitThumbnail(data.SelectIdx);
							break;
						case State.SelectSecondSelectCard:
							// A card pick is restored only if the user still owns the card. Its
							// highlight returns when the list calls OnSetCardThumnbail for that
							// id.
							if(Service.UserService.GetCard(data.SelectThumbnailUid) != null)
							{
								state = State.SelectSecondSelectCard;
								selectThumbnailUid = data.SelectThumbnailUid;
							}
							break;
						case State.SelectSecondSelectEmpty:
							state = State.SelectSecondSelectEmpty;
							SetCardListEmptySelect(transEmptyButton);
							break;
					}
					data.isRestore = false;
				}
				listWindow.Active(sortList, data.AnchoredPosition);
			}
			else
			{
				listWindow.Active(sortList);
			}

			base.OnSetActive();

			// The return action is registered only when MySceneModel.bReturnBack is false. If
			// there are unsaved edits, it asks first and then goes to the top menu.
			if (!MySceneModel.bReturnBack)
			{
				MemberSceneManager.Instance.AddReturnAction(() =>
				{
					if (CheckIntermediateLeaveScene())
						StartCoroutine(StartIntermediateLeaveSceneReturn());
					else
						MemberSceneManager.Instance.ChangeState(SceneState.TopMenu, false);
				});
			}

			UpdateCardListEditing();
			UpdateConfrmButton();
		}
		
		/// <summary>
		/// Tears down slot thumbnails, saves the scroll position and, when flagged, a full
		/// snapshot. It may also commit a new active unit.
		/// </summary>
		public override void OnSetDeactive()
		{
			MemberSceneManager.Instance.SetInterruptNextScene(null, null);

			ReleaseCardListSelect();

			foreach (var member in unitMemberList)
			{
				member.DestroyCard();
			}
			
			if(MySceneModel.EditData == null)
			{
				MySceneModel.EditData = new RestoreData();
			}
			var data = MySceneModel.EditData;
			data.AnchoredPosition = listWindow.Deacitve();
			if(IsRestored)
			{
				data.isRestore = true;
				// One id per slot, with 0 for an empty slot.
				data.UnitUids =  new long[5];
				for (int i = 0; i < unitMemberList.Count; i++)
					data.UnitUids[i] = unitMemberList[i].CardInfoEditing.UserCard != null ? unitMemberList[i].CardInfoEditing.UserCard.id : 0;
				data.State = state;
				data.SelectUnitIdx= selectUnitIdx;
				data.SelectIdx = selectIdx;
				data.SelectThumbnailUid = selectThumbnailUid;

				IsRestored = false;
			}

			// The active unit changes only when the shown unit differs, its centre is filled and
			// no slot differs from the fixed state. For example, switching from unit 1 to unit 3
			// and leaving without edits makes 3 active.
			if (Service.UserService.User.active_unit != selectUnitIdx
				&& IsUpdateUnit())
			{
				var allfix = unitMemberList.Find(member => member.CardInfoEdited.UserCard != member.CardInfoEditing.UserCard) == null;
				if(allfix)
				{
					Service.UserService.User.active_unit = selectUnitIdx;
					MenuResourceManager.Instance.OnUpdateActiveUnit();
				}
			}

			base.OnSetDeactive();
		}

		#region cardlist
		/// <summary>
		/// Called by the list for each thumbnail it sets up. Only the thumbnail whose id equals
		/// selectThumbnailUid gets the highlight, and others still holding extra parts have them
		/// cleared.
		/// </summary>
		private void OnSetCardThumnbail(CardThumbnailBaseController cardThumbnail)
		{
			cardThumbnail.IconCondition.IsUnit = IsUnitEdit(cardThumbnail.UserCard.id);
			if (cardThumbnail.UserCard.id == selectThumbnailUid)
			{
				SetCardListThumbnailSelect(cardThumbnail);
			}
			// 選択中処理無しのとこ
			else if(cardThumbnail.ObjectExtraParts != null)
			{
				ReSetCardListThumbnailSelect(cardThumbnail);
			}
		}
		public void OnSetThumbnailIconParts(ThumbnailIconController thumbnail)
		{
			thumbnail.EnableEditing(IsUnitEdit(thumbnail.UserCard.id));
		}

		/// <summary>
		/// True when any slot's editing card has this user card id. This is a linear scan over the
		/// slots.
		/// </summary>
		private bool IsUnitEdit(long id)
		{
			return unitMemberList.Find(member => member.CardInfoEditing.UserCard != null
				&& member.CardInfoEditing.UserCard.id == id) != null;
		}
		#endregion cardlist

		#region unit
		/// <summary>
		/// Set when a long press opens the card detail screen. OnSetDeactive reads it to decide
		/// whether to snapshot, then clears it.
		/// </summary>
		private bool IsRestored;

		/// <summary>
		/// Loads the unit whose idx equals selectUnitIdx, mapping card_id_1 to card_id_5 onto slots
		/// 0 to 4. An id of 0 or less, or a missing unit, leaves the slot empty. FixCardEdit then
		/// makes this the baseline, so edits to the previous unit are dropped.
		/// </summary>
		private void UpdateUnit()
		{
			UpdateUnitPager();
			var unit = Service.UnitService.UnitList.FirstOrDefault(a => a.idx == selectUnitIdx);
			for (int i = 0; i < unitMemberList.Count; i++)
			{
				var member = unitMemberList[i];
				long id = 0;
				if (unit != null)
				{
					switch (i)
					{
						case 0:	id = unit.card_id_1;break;
						case 1:	id = unit.card_id_2;break;
						case 2:	id = unit.card_id_3;break;
						case 3:	id = unit.card_id_4;break;
						case 4:	id = unit.card_id_5;break;
					}
				}

				member.Initialize(this, i);
				member.SetSelect(false);
				member.SetCard(id <= 0 ? null : Service.CardService.CardList.Find(card => card.id == id));
			}

			FixCardEdit();
			UpdateCardListEditing();
		}
		/// <summary>
		/// Card A is saved first because the first SetCard overwrites it. Either side may be null,
		/// which moves a card into an empty slot.
		/// </summary>
		private void SwapUnitMember(int idxA, int idxB)
		{
			var cardWorkIdxA = unitMemberList[idxA].CardInfoEditing.UserCard;

			unitMemberList[idxA].SetCard(unitMemberList[idxB].CardInfoEditing.UserCard);
			unitMemberList[idxB].SetCard(cardWorkIdxA);
		}

		/// <summary>
		/// Handles a tap on a slot. From SelectFirst it becomes the first pick; in every other
		/// state it completes the pending pick and ends with the selection released.
		/// </summary>
		public void SelectUnitThumbnail(int idx)
		{
			// 未選択状態から選択した
			switch (state)
			{
				case State.SelectFirst:
					state = State.SelectSecondSelectUnit;
					selectIdx = idx;
					unitMemberList[idx].SetSelect(true);
					UpdateGuide();
					PlayCommonClickSE();
					break;
				// カードリスト → ユニットメンバー
				case State.SelectSecondSelectCard:
					// If the picked list card already sits in a slot, it is moved by swapping, so
					// a card never appears in two slots.
					var oldPosMember = unitMemberList.Find(m => m.CardInfoEditing.UserCard != null && m.CardInfoEditing.UserCard.id == selectThumbnailUid);
					// 該当が移動前カードなら移動処理
					if (oldPosMember != null)
					{
						// 同じポジションじゃなければ移動
						if(oldPosMember.Idx != idx)
							SwapUnitMember(oldPosMember.Idx, idx);

						ReleaseSelect();
						PlayCommonClickSE();
					}
					else
					{
						var targetMember = unitMemberList[idx];
						// 同じカードなら解除
						if (targetMember.CardInfoEditing.UserCard != null && targetMember.CardInfoEditing.UserCard.id == selectThumbnailUid)
						{
							PlayCommonCancelSE();
							ReleaseSelect();
						}
						// 違うカードならセット
						else
						{
							PlayCommonClickSE();
							SetEditUnitMember(idx, selectThumbnailUid);
							ReleaseSelect();
						}
					}
					break;
				// ユニットメンバー → ユニットメンバー
				case State.SelectSecondSelectUnit:
					// Tapping the same slot twice cancels. Tapping a different slot swaps their
					// cards, including an empty one.
					if (selectIdx != idx)
					{
						// 交換処理
						PlayCommonClickSE();
						SwapUnitMember(idx, selectIdx);
					}
					else
					{
						PlayCommonCancelSE();
					}
					ReleaseSelect();
					break;
				// 空データ → ユニットメンバー
				case State.SelectSecondSelectEmpty:
					// Empty was picked first, so the tapped slot is cleared.
					OnClickEmptySelectUnit(idx);
					PlayCommonCancelSE();
					break;
			}
		}

		/// <summary>
		/// In SelectFirst this picks "empty". With a card or empty already picked, it cancels. With
		/// a slot picked, it clears that slot.
		/// </summary>
		public void OnClickEmptyButton()
		{
			PlayCommonCancelSE();
			switch (state)
			{
				case State.SelectFirst:
					state = State.SelectSecondSelectEmpty;
					SetCardListEmptySelect(transEmptyButton);
					break;
				case State.SelectSecondSelectCard:
				case State.SelectSecondSelectEmpty:
					ReleaseSelect();
					break;
				case State.SelectSecondSelectUnit:
					OnClickEmptySelectUnit(selectIdx);
					break;
			}
		}
		private void OnClickEmptySelectUnit(int idx)
		{
			unitMemberList[idx].SetCard(null);
			ReleaseSelect();
			UpdateCardListEditing();
		}
		/// <summary>
		/// Clears every slot but keeps the baseline. The centre is now empty, so IsUpdateUnit is
		/// false and confirm stays off until the centre is refilled.
		/// </summary>
		public void OnClickAllEmptyButton()
		{
			foreach (var member in unitMemberList)
			{
				member.SetSelect(false);
				member.SetCard(null);
			}
			ReleaseSelect();
			UpdateCardListEditing();
		}

		private void SetCardListThumbnailSelect(CardThumbnailBaseController thumbnail)
		{
			thumbnail.SetExtraParts(objSelectThumbnail);
		}
		private void ReSetCardListThumbnailSelect(CardThumbnailBaseController thumbnail)
		{
			if (thumbnail != null)
			{
				thumbnail.ObjectExtraParts = null;
			}
			objSelectThumbnail.transform.SetParent(null, false);
			objSelectThumbnail.SetActive(false);
		}
		/// <summary>
		/// Places the highlight half the rect's width right and half its height down from the
		/// pivot. For a 200 by 100 rect that is (100, -50).
		/// </summary>
		private void SetCardListEmptySelect(RectTransform trans)
		{
			objSelectThumbnail.transform.SetParent(trans, false);
			objSelectThumbnail.transform.localPosition = new Vector3(trans.rect.width / 2f, -trans.rect.height / 2f, 0);
			objSelectThumbnail.transform.localScale = Vector3.one;
			objSelectThumbnail.SetActive(true);
		}
		/// <summary>
		/// Handles a tap on a list card, mirroring SelectUnitThumbnail from the list's side.
		/// </summary>
		public void OnClickCardListThumbnail(CardThumbnailBaseController thumbnail)
		{
			switch (state)
			{
				case State.SelectFirst:
					selectThumbnailUid = thumbnail.UserCard.id;
					SetCardListThumbnailSelect(thumbnail);
					state = State.SelectSecondSelectCard;
					PlayCommonClickSE();
					break;
				case State.SelectSecondSelectCard:
					// 同じカードなら解除
					if (selectThumbnailUid == thumbnail.UserCard.id)
					{
						ReleaseSelect();
						PlayCommonCancelSE();
					}
					else
					{
						selectThumbnailUid = thumbnail.UserCard.id;
						SetCardListThumbnailSelect(thumbnail);
						PlayCommonClickSE();
					}
					break;
				case State.SelectSecondSelectUnit:
					// 編集中カードに移動中カードと重複しているものがあれば交換
					var findMember = unitMemberList.Find(m => m.Idx != selectIdx
						&& m.CardInfoEditing.UserCard != null && m.CardInfoEditing.UserCard.id == thumbnail.UserCard.id);
					if (findMember != null)
					{
						SwapUnitMember(findMember.Idx, selectIdx);
						ReleaseSelect();
						PlayCommonClickSE();
					}
					else
					{
						var editMember = unitMemberList[selectIdx];
						// 空ならセット
						if (editMember.CardInfoEditing.UserCard == null)
						{
							SetEditUnitMember(selectIdx, thumbnail);
							ReleaseSelect();
							PlayCommonClickSE();
						}
						else if(editMember.CardInfoEditing.UserCard.id == thumbnail.UserCard.id)
						{
							ReleaseSelect();
							PlayCommonCancelSE();
						}
						// 違うカードなら更新
						else
						{
							// The card being replaced leaves the unit, so the whole list is
							// refreshed to clear its in-unit mark.
							SetEditUnitMember(selectIdx, thumbnail);
							UpdateCardListEditing();
							ReleaseSelect();
							PlayCommonClickSE();
						}
					}
					break;
				// A card tap while empty is picked only cancels the empty pick.
				case State.SelectSecondSelectEmpty:
					ReleaseSelect();
					PlayCommonClickSE();
					break;
			}
		}
		/// <summary>
		/// This overload marks and re-renders the tapped thumbnail directly. The id overload below
		/// refreshes the whole list instead.
		/// </summary>
		private void SetEditUnitMember(int idx, CardThumbnailBaseController thumbnail)
		{
			unitMemberList[idx].SetCard(thumbnail.UserCard);
			unitMemberList[idx].SetSelect(false);
			thumbnail.IconCondition.IsUnit = true;
			thumbnail.RequestTexutreShooting(1);
		}
		private void SetEditUnitMember(int idx, long userCardId)
		{
			var card = Service.UserService.GetCard(userCardId);
			unitMemberList[idx].SetCard(card);
			unitMemberList[idx].SetSelect(false);

			UpdateCardListEditing();
		}

		/// <summary>
		/// Every completed or cancelled action passes through here. That keeps the confirm button,
		/// potential display and guide in step with the slots.
		/// </summary>
		private void ReleaseSelect()
		{
			state = State.SelectFirst;
			if (selectIdx >= 0)
			{
				unitMemberList[selectIdx].SetSelect(false);
				selectIdx = -1;
			}
			selectThumbnailUid = 0;
			ReleaseCardListSelect();
			UpdateConfrmButton();
			UpdatePotential();
			UpdateGuide();
		}

		/// <summary>
		/// Only thumbnails whose in-unit flag actually changes are re-rendered, which keeps
		/// repeated calls cheap.
		/// </summary>
		private void UpdateCardListEditing()
		{
			listWindow.ActionNodeAll(listnode =>
			{
				var thumbnail = listnode.GetComponent<CardThumbnailCardController>();
				if (thumbnail == null || thumbnail.UserCard == null)
					return;
				var flg = IsUnitEdit(thumbnail.UserCard.id);
				if (flg == thumbnail.IconCondition.IsUnit)
					return;

				thumbnail.IconCondition.IsUnit = flg;
				thumbnail.RequestTexutreShooting(1);
			});
		}
		/// <summary>
		/// Detaches the shared highlight from every list thumbnail and from whatever parent holds
		/// it.
		/// </summary>
		private void ReleaseCardListSelect()
		{
			listWindow.ActionNodeAll(listnode =>
			{
				var thumbnail = listnode.GetComponent<CardThumbnailCardController>();
				if (thumbnail == null)
					return;
				thumbnail.ObjectExtraParts = null;
			});
			objSelectThumbnail.transform.SetParent(null, false);
		}
		#endregion unit

		#region sound
		/// <summary>
		/// Click and cancel sounds use the same system sound player and differ only in the index
		/// passed.
		/// </summary>
		private static void PlayCommonClickSE()
		{
			DesignPattern.Singleton<Cri.Sound>.Instance.Play(new Cri.Sound.PlayInfoSystemSe(0, false), false);
		}
		private static void PlayCommonCancelSE()
		{
			DesignPattern.Singleton<Cri.Sound>.Instance.Play(new Cri.Sound.PlayInfoSystemSe(4, false), false);
		}
		#endregion sound

		#region confirm
		/// <summary>
		/// Copies each slot's editing card into its fixed record. Afterwards no slot differs, so
		/// the potential display shows no change.
		/// </summary>
		private void FixCardEdit()
		{
			foreach (var member in unitMemberList)
			{
				member.CardInfoEdited.Set(member.CardInfoEditing.UserCard);
			}
			UpdatePotential();
		}

		/// <summary>
		/// Enabled only when the centre is filled and at least one slot's editing UserCard
		/// reference differs from its fixed one.
		/// </summary>
		private void UpdateConfrmButton()
		{
			if (!IsUpdateUnit())
			{
				cardlistButtonContller.Confrm.UpdateCondition(false);
				return;
			}

			if (unitMemberList.Find(member => member.CardInfoEdited.UserCard != member.CardInfoEditing.UserCard) == null)
			{
				cardlistButtonContller.Confrm.UpdateCondition(false);
				return;
			}
			cardlistButtonContller.Confrm.UpdateCondition(true);
		}
		private bool IsUpdateUnit()
		{
			return unitMemberList[CenterPos].CardInfoEditing.UserCard != null;
		}
		/// <summary>
		/// Runs the confirm flow through BackKeyEvent's IgnoreClickWithCoroutine wrapper, tied to
		/// this component with AddTo.
		/// </summary>
		public void OnClickConfirmButton()
		{
			StartCoroutine(BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(StartConfrimUnit).AddTo(this));
		}
		/// <summary>
		/// The request starts in parallel while the baseline is fixed and an OK dialog shows. The
		/// flow then waits for the dialog or an error, and after that for the request or an error,
		/// under a connecting mask.
		/// </summary>
		public IEnumerator StartConfrimUnit()
		{
			hasErrorOnConfirm = false;

			StartCoroutine(PostConfrimUnit());

			// 保留中のオブザーバーにはここで通知しておく
			if (OnSetUnitOnce != null)
			{
				OnSetUnitOnce.OnCompleted();
				OnSetUnitOnce = null;
			}

			// The baseline moves to the edited cards before the server answers.
			FixCardEdit();

			var dialog =
				DialogManager.CreateOkDialog(
					"Member/LabelUnitEditFixEditDialogTitle",
					"Member/LabelUnitEditFixEditDialog",
					"Dialog/LabelOkButton",
					null,
					true,
					UI.InteractableMask.Sequence
				);
			dialog.AddTextAreaDetailInfo(selectUnitIdx.ToString());
			BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
			do
			{
				yield return null;
			}
			while (!hasErrorOnConfirm && !dialog.IsFinish);

			UI.SharedInteractableMask.MaskOn(UI.InteractableMask.Connecting);
			Menu.Common.ObjectScreenMask.LoadingObjectOn(Menu.Common.ScreenMask.Connecting);
			// The mask stays on until PostConfrimUnit clears isWaitConfirmUnit or an error is
			// flagged.
			while (!hasErrorOnConfirm && isWaitConfirmUnit)
			{
				yield return null;
			}
			UI.SharedInteractableMask.MaskOff(UI.InteractableMask.Connecting);
			Menu.Common.ObjectScreenMask.LoadingObjectOff(Menu.Common.ScreenMask.Connecting);

			// After an error, the selection and state are kept as they were.
			if (!hasErrorOnConfirm)
			{
				ReleaseSelect();
			}
		}

		/// <summary>
		/// Shows the same completion dialog as StartConfrimUnit and then resets the selection. It
		/// is started by the second callback given to RequestPostSetUnit.
		/// </summary>
		public IEnumerator OnRetryConfirm()
		{
			var dialog =
				DialogManager.CreateOkDialog(
					"Member/LabelUnitEditFixEditDialogTitle",
					"Member/LabelUnitEditFixEditDialog",
					"Dialog/LabelOkButton",
					null,
					true,
					UI.InteractableMask.Sequence
				);
			dialog.AddTextAreaDetailInfo(selectUnitIdx.ToString());
			BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
			do
			{
				yield return null;
			}
			while (!dialog.IsFinish);
			ReleaseSelect();
		}

		private bool isWaitConfirmUnit = false;

		/// <summary>
		/// Sends the slots' user card ids as strings in slot order, with "0" for empty. Slots [11,
		/// empty, 7, empty, empty] become ["11","0","7","0","0"].
		/// </summary>
		public IEnumerator PostConfrimUnit()
		{
			isWaitConfirmUnit = true;
			var idList = new List<string>();
			foreach (var member in unitMemberList)
			{
				if (member.CardInfoEditing.UserCard == null)
					idList.Add("0");
				else
					idList.Add(member.CardInfoEditing.UserCard.id.ToString());
			}
			yield return Service.UnitService.RequestPostSetUnit(selectUnitIdx, idList.ToArray(),
				error =>
				{
					// The error is flagged only while a dialog is open. Deleting all dialogs ends
					// StartConfrimUnit's first wait loop, and the flag ends the second.
					if (DialogManager.Instance.IsDiaogOpen())
					{
						DialogManager.DeleteAll(false); // リクエスト失敗時は確認用のダイアログを消す
						hasErrorOnConfirm = true;
					}
				}
				, // エラー時
				() => StartCoroutine(OnRetryConfirm())
			);
			isWaitConfirmUnit = false;
		}

		#endregion confirm

		#region potential
		/// <summary>
		/// Sums card scores per attribute for the fixed and the editing cards. Attribute n goes to
		/// index n-1, so attribute 3 lands in index 2. If attribute 2 goes from 300 to 450, the
		/// difference of +150 shows the up colour and the number 450.
		/// </summary>
		private void UpdatePotential()
		{
			var before = new long[5];
			var after = new long[5];
			foreach(var member in unitMemberList)
			{
				if (member.CardInfoEdited.UserCard != null)
					before[member.CardInfoEdited.MasterProperty.score_attribute -1] += MasterUtil.GetScoreFromUserCard(member.CardInfoEdited.UserCard);
				if (member.CardInfoEditing.UserCard != null)
					after[member.CardInfoEditing.MasterProperty.score_attribute -1] += MasterUtil.GetScoreFromUserCard(member.CardInfoEditing.UserCard);
			}
			for (var i = 0; i < before.Length; i++)
			{
				var dif = after[i] - before[i];
				if (dif > 0)
				{
					numberTextPotentialList[i].SetColor(ColorPotentialUp);
					numberTextPotentialList[i].SetUiOutlineColor(ColorPotentialOutlineUp);
					objPotentialDownList[i].SetActive(false);
					objPotentialUpList[i].SetActive(true);
				}
				else if (dif < 0)
				{
					numberTextPotentialList[i].SetColor(ColorPotentialDown);
					numberTextPotentialList[i].SetUiOutlineColor(ColorPotentialOutlineDown);
					objPotentialDownList[i].SetActive(true);
					objPotentialUpList[i].SetActive(false);
				}
				else
				{
					numberTextPotentialList[i].SetColor(ColorPotentialNormal);
					numberTextPotentialList[i].SetUiOutlineColor(ColorPotentialOutlineNormal);
					objPotentialDownList[i].SetActive(false);
					objPotentialUpList[i].SetActive(false);
				}
				// 値は必ず反映
				numberTextPotentialList[i].Number = (int)after[i];
			}
		}
		#endregion potential

		#region unitchange

		private void OnClickChangeUnitLeft()
		{
			ChangeActiveUnit(-1);
		}
		private void OnClickChangeUnitRight()
		{
			ChangeActiveUnit(1);
		}

		private void OnSwipeLeft(float move, float speed)
		{
			ChangeActiveUnit(1);
		}
		private void OnSwipeRight(float move, float speed)
		{
			ChangeActiveUnit(-1);
		}

		/// <summary>
		/// Out-of-range moves only play the cancel sound. If there are unsaved edits, the leave
		/// prompt runs before the switch.
		/// </summary>
		private void ChangeActiveUnit(int add)
		{
			if (!IsChangeActiveUnit(add))
			{
				PlayCommonCancelSE();
				return;
			}

			PlayCommonClickSE();
			if (CheckIntermediateLeaveScene())
				StartCoroutine(StartIntermediateChangeUnit(add));
			else
				UpdateActiveUnit(add);
		}

		/// <summary>
		/// Valid targets run from 1 to the page count. With 5 pages, adding 1 at unit 5 gives 6 and
		/// is rejected.
		/// </summary>
		private bool IsChangeActiveUnit(int add)
		{
			var selectUnitIdxCandidate = selectUnitIdx + add;
			return selectUnitIdxCandidate >= 1 && selectUnitIdxCandidate <= imgPageActiveList.Count;
		}

		/// <summary>
		/// The slide starts before the index changes. UpdateUnit then reloads the new unit and
		/// fixes it as the baseline, and the clamp keeps the index within 1 to the page count.
		/// </summary>
		private void UpdateActiveUnit(int add)
		{
			var maxUnitCount = imgPageActiveList.Count;
			StartAnimeUnitMemberThumnail(add > 0 ? 1 : -1);
			selectUnitIdx += add;
			if (selectUnitIdx < 1)
				selectUnitIdx = 1;
			else if (selectUnitIdx > maxUnitCount)
				selectUnitIdx = maxUnitCount;
			UpdateUnit();
			ReleaseSelect();
		}

		/// <summary>
		/// Only the current unit's indicator is enabled. Unit 3 lights imgPageActiveList[2], and
		/// the clamp keeps the index inside the list.
		/// </summary>
		private void UpdateUnitPager()
		{
			textUnitNumber.text = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(TermUnit), selectUnitIdx);

			foreach(var page in imgPageActiveList)
				page.enabled = false;
			imgPageActiveList[Mathf.Clamp(selectUnitIdx, 1, imgPageActiveList.Count) - 1].enabled = true;
		}

		/// <summary>
		/// Killing earlier tweens stops slides from stacking. The group jumps to x =
		/// vecUnitChangeMove.x * dir at the base y, so (100, 0) with dir -1 starts at x = -100,
		/// then eases back to rest.
		/// </summary>
		private void StartAnimeUnitMemberThumnail(float dir)
		{
			DOTween.Kill(rectTransUnitGroup);
			var startPos = vecUnitChangeMove;
			startPos.x *= dir;
			startPos.y = baseUnitGroupPos.y;
			rectTransUnitGroup.anchoredPosition = startPos;
			rectTransUnitGroup.
				DOAnchorPos(baseUnitGroupPos, timeUnitChangeMove)
				.SetEase(easeUnitChangeMove)
				.SetAutoKill();
		}
		#endregion unitchange

		#region recommended

		/// <summary>
		/// Clears all slots and sorts a copy of unitCardList by score, highest first. The centre
		/// gets ForceCenterId's card or the top scorer. Each later slot, in priority order, takes
		/// the highest remaining card whose attribute no placed card shares; otherwise it takes the
		/// highest remaining card, or stays empty when none are left.
		/// </summary>
		private void OnClickRecommendedButton()
		{
			foreach (var member in unitMemberList)
			{
				member.SetSelect(false);
				member.SetCard(null);
			}

			var cardList = new List<Dorvatro.Card>(unitCardList);
			cardList.Sort((a, b) => (int)(MasterUtil.GetScoreFromUserCard(b) - MasterUtil.GetScoreFromUserCard(a)));

			var cardCenter = ForceCenterId > 0 ? cardList.Find(c => c.id == ForceCenterId) : null;
			if (cardCenter == null)
				cardCenter = cardList[0];

			unitMemberList[recommendPriorityList[0]].SetCard(cardCenter);
			cardList.Remove(cardCenter);
			
			for (var i = 1; i < recommendPriorityList.Length; i++)
			{
				var card =
					// PositionCategoryに被りがないカード
					cardList.Find(a =>
						{
							// 現在見ているカードとの被り判定
							var attr = MasterUtil.GetCardProperty(a).score_attribute;
							// 配置済みのカードとも被りがないことを確認する
							for (var j = 0; j < i; j++)
							{
								// Compares against cards already placed in earlier priority slots,
								// read back from their CardInfoEditing.
								if (unitMemberList[recommendPriorityList[j]].CardInfoEditing.MasterProperty.score_attribute == attr)
									return false;
							}
							return true;
						}
					)
					// ないなら先頭
					?? cardList.FirstOrDefault();
					
				if (card != null)
					cardList.Remove(card);

				// nullも入れて空にしておく
				unitMemberList[recommendPriorityList[i]].SetCard(card);
			}

			ReleaseSelect();
			UpdateCardListEditing();
			// A pending OnSetUnitOnce forces confirm on even when the fill matches the fixed unit.
			if (OnSetUnitOnce != null)
			{
				cardlistButtonContller.Confrm.UpdateCondition(true);
			}
		}
		#endregion recommended
		#region ガイドライン
		/// <summary>
		/// The guide lines are flipped vertically with a y scale of -1 in SelectFirst and shown
		/// upright otherwise.
		/// </summary>
		public void UpdateGuide()
		{
			var reverse = state == State.SelectFirst ? -1 : 1;
			locMidleGuideLine.Term = TermGuide[(int)state];
			foreach (var rect in rectGuideLineList)
			{
				rect.localScale = new Vector3(1, reverse, 1);
			}
		}
		#endregion ガイドライン

		#region 終了中断処理
		/// <summary>
		/// Treats an active, enabled confirm button as meaning there are edits to save, so it
		/// relies on UpdateConfrmButton being current.
		/// </summary>
		private bool CheckIntermediateLeaveScene()
		{
			return cardlistButtonContller.Confrm.ButtonConfirm.isActiveAndEnabled;
		}
		public bool IsInterruptLeaveScene()
		{
			if (!isActiveAndEnabled)
				return false;
			return CheckIntermediateLeaveScene();
		}
		public IEnumerator StartIntermediateLeaveScene()
		{
			return BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(StartIntermediateLeaveSceneCore).AddTo(this);
		}
		/// <summary>
		/// Blocks the header and footer while a yes/no dialog asks whether to save. Yes runs the
		/// full confirm flow to its end before the mask is lifted.
		/// </summary>
		private IEnumerator StartIntermediateLeaveSceneCore()
		{
			UI.SharedInteractableMask.MaskOn(UI.InteractableMask.HeaderAndFooter);
			var isExec = false;
			var yesnodialog = DialogManager.CreateYesNoDialog(
				"Member/LabelUnitEditConfirmEditDialogTitle",
				"Member/LabelUnitEditConfirmEditDialog",
				"Dialog/LabelYesButton",
				"Dialog/LabelNoButton",
				() => isExec = true,
				null,
				UI.InteractableMask.Sequence
			);
			BackKeyEvent.AsInterface().RedirectTo(yesnodialog).AddTo(this);

			do
			{
				yield return null;
			}
			while (!yesnodialog.IsFinish);

			// 決定が選ばれた場合は確定処理が終わるまで待つ
			if (isExec)
				yield return StartConfrimUnit();

			UI.SharedInteractableMask.MaskOff(UI.InteractableMask.HeaderAndFooter);
		}
		/// <summary>
		/// Goes to the top menu after the prompt whichever answer was chosen.
		/// </summary>
		public IEnumerator StartIntermediateLeaveSceneReturn()
		{
			yield return StartIntermediateLeaveScene();
			MemberSceneManager.Instance.ChangeState(SceneState.TopMenu, false);
		}
		/// <summary>
		/// Switches the unit after the prompt whichever answer was chosen, so unsaved edits are
		/// dropped on No.
		/// </summary>
		public IEnumerator StartIntermediateChangeUnit(int add)
		{
			yield return StartIntermediateLeaveScene();
			UpdateActiveUnit(add);
		}
		#endregion 終了中断処理
	}
}
