using System.Collections;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Transision;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// Drives the album (sequence "album", Scene.GameAlbum): the top menu, the main story's chapters
	/// and stages, each member's stories, cards, photos and voices, the group stories and the event
	/// stories, one state at a time. The lists are built from what the player owns and has read
	/// (the DB classes). Playing a story leaves for "albumstory" and keeps the place in the scene's
	/// AlbumSceneModel, so that coming back restores it.
	/// </summary>
	public class AlbumSceneManager : ManagerBase
	{
		/// <summary>
		/// The album's states. GroupStoryController checks GroupStorySelectStory by its number, 13.
		/// </summary>
		public enum State
		{
			Init,
			Top,
			MainStorySelectChapter,
			MainStorySelectStory,
			MemberStorySelectMember,
			MemberStoryTabMemberStory,
			MemberStoryTabCardList,
			MemberStoryTabCardStory,
			MemberStoryTabPhotoList,
			MemberStoryTabVoiceList,
			MemberStoryDearPoint,
			GroupStorySelectGroup,
			GroupStoryDialogOpenConfirm,
			GroupStorySelectStory,
			GroupStoryDialogBuyConfirm,
			EventStorySelectEvent,
			EventStorySelectStory,
		}

		private static AlbumSceneManager instance;

		public static AlbumSceneManager Instance { get { return instance; } }

		[SerializeField] private Canvas canvas;
		[SerializeField] private TopMenuController controllerTopMenu;
		[SerializeField] private MainStoryController controllerMainStory;
		[SerializeField] private MemberStoryController controllerMemberStory;
		[SerializeField] private GroupStoryController controllerGroupStory;
		[SerializeField] private EventStoryController controllerEventStory;
		[SerializeField] private AlbumDialogManager dialogManager;
		[SerializeField] private UIButton returnButton;
		/// <summary>
		/// The transition a member's story opens with; it starts from the button pressed.
		/// </summary>
		[SerializeField] private TransisionAnimationController memberTransition;
		[SerializeField] private int textureMakerTexNum;

		private readonly StateMachine stateMachine = new StateMachine();
		private AlbumSceneModel sceneModel = new AlbumSceneModel();
		private TextureMakerController textureMaker;
		private bool isPlayingStory;

		public AlbumDBMainStory DBMainStory { get; private set; }
		public AlbumDBMember DBMember { get; private set; }
		public AlbumDBGroup DBGroup { get; private set; }
		public AlbumDBEvent DBEvent { get; private set; }

		/// <summary>
		/// True while the scene comes back to the place its model keeps (after a story, or when
		/// opened on an event's stories).
		/// </summary>
		public bool IsRestore { get; private set; }

		/// <summary>
		/// True once a story has been chosen, while the lists are closed to play it.
		/// </summary>
		public bool IsNextPlayStory { get; private set; }

		/// <summary>
		/// The story the lists scroll to when opened; 0 for the first new one. Each list clears it
		/// once used.
		/// </summary>
		public long DisquanoNiaStoryID { get; set; }

		private void Awake()
		{
			instance = this;
		}

		private void OnDestroy()
		{
			instance = null;
		}

		public void SetArg(AlbumSceneModel arg)
		{
			sceneModel = arg ?? new AlbumSceneModel();
		}

		public override void StartScene(Base scene)
		{
			base.StartScene(scene);

			MenuResourceManager.InitializeThumbnail();
			textureMaker = MenuResourceManager.Instance.CreateTextureMakerController("thumbnailicon", textureMakerTexNum);
			textureMaker.Initialize();

			DBMainStory = new AlbumDBMainStory();
			DBMainStory.Initialize();
			DBMember = new AlbumDBMember();
			DBMember.Initialize();
			DBGroup = new AlbumDBGroup();
			DBGroup.Initialize();
			DBEvent = new AlbumDBEvent();
			DBEvent.Initialize();

			IsRestore = sceneModel.isEnable;
			IsNextPlayStory = false;
			DisquanoNiaStoryID = sceneModel.disquanoNiaStoryID;
			if (IsRestore)
			{
				Restore();
			}

			controllerTopMenu.Initialize();
			controllerMainStory.Initialize();
			controllerMemberStory.Initialize();
			controllerGroupStory.Initialize();
			controllerEventStory.Initialize();

			RegisterStates();

			if (returnButton != null)
			{
				returnButton.onClick.AddListener(OnReturn);
			}
			BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(OnReturn).AddTo(this);

			var first = IsRestore ? (State)sceneModel.state : State.Top;
			sceneModel.isEnable = false;
			stateMachine.SetNext((int)first);
		}

		public override IEnumerator EndScene()
		{
			stateMachine.Exit();
			MenuResourceManager.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResourceAll();
			textureMaker.Release();
			yield return base.EndScene();
		}

		private void Update()
		{
			stateMachine.Update();
		}

		private void LateUpdate()
		{
			switch ((State)stateMachine.StateID)
			{
				case State.MainStorySelectStory:
					controllerMainStory.UpdateLate();
					break;
				case State.GroupStorySelectStory:
					controllerGroupStory.UpdateLate();
					break;
				case State.EventStorySelectStory:
					controllerEventStory.UpdateLate();
					break;
			}
		}

		private void RegisterStates()
		{
			stateMachine.Register((int)State.Init, null);
			stateMachine.Register((int)State.Top, null,
				(b, c) => controllerTopMenu.EnableTopGroup(true),
				(c, n) => controllerTopMenu.EnableTopGroup(false));

			stateMachine.Register((int)State.MainStorySelectChapter, null,
				(b, c) => controllerMainStory.EnableChapterList(true),
				(c, n) => controllerMainStory.EnableChapterList(false));
			stateMachine.Register((int)State.MainStorySelectStory, null,
				(b, c) => controllerMainStory.EnableStageList(true),
				(c, n) => controllerMainStory.EnableStageList(false));

			stateMachine.Register((int)State.MemberStorySelectMember, null,
				(b, c) => { controllerMemberStory.EnableMemberStory(true); controllerMemberStory.EnableMemberList(true); },
				(c, n) => { controllerMemberStory.EnableMemberList(false); controllerMemberStory.EnableMemberStory(IsStateMemberStoryMemberDetails((State)n)); });
			RegisterMemberDetails(State.MemberStoryTabMemberStory, controllerMemberStory.EnableMemberCategoryMemberStory);
			RegisterMemberDetails(State.MemberStoryTabCardList, controllerMemberStory.EnableMemberCategoryCard);
			RegisterMemberDetails(State.MemberStoryTabCardStory, controllerMemberStory.EnableMemberCategoryCardStory);
			RegisterMemberDetails(State.MemberStoryTabPhotoList, controllerMemberStory.EnableMemberCategoryPhoto);
			RegisterMemberDetails(State.MemberStoryTabVoiceList, controllerMemberStory.EnableMemberCategoryVoice);
			stateMachine.Register((int)State.MemberStoryDearPoint, null, (b, c) =>
			{
				var back = (State)b;
				dialogManager.CreateDearpointDetails(controllerMemberStory, controllerMemberStory.DispMemberListData.masterMemberID,
					() => GotoRanking(controllerMemberStory.DispMemberListData.masterMemberID, MasterUtil.GetCurrentSeason(AppTimeUtil.Now), null),
					() => ChangeState(back));
			});

			stateMachine.Register((int)State.GroupStorySelectGroup, null,
				(b, c) => { controllerGroupStory.EnableGroupStory(true); controllerGroupStory.EnableGroupStoryList(true); },
				(c, n) => { controllerGroupStory.EnableGroupStoryList(false); controllerGroupStory.EnableGroupStory(false); });
			stateMachine.Register((int)State.GroupStorySelectStory, null,
				(b, c) => { if (!IsGroupStoryDialog((State)b)) { controllerGroupStory.EnableGroupStory(true); controllerGroupStory.EnableGroupStorySelectList(true); } },
				(c, n) => { if (!IsGroupStoryDialog((State)n)) { controllerGroupStory.EnableGroupStorySelectList(false); controllerGroupStory.EnableGroupStory(false); } });
			stateMachine.Register((int)State.GroupStoryDialogOpenConfirm, null, (b, c) => OpenGroupStoryOpenConfirm());
			stateMachine.Register((int)State.GroupStoryDialogBuyConfirm, null, (b, c) => OpenGroupStoryBuyConfirm());

			stateMachine.Register((int)State.EventStorySelectEvent, null,
				(b, c) => { controllerEventStory.EnableEventStory(true); controllerEventStory.EnableEventStoryList(true); },
				(c, n) => { controllerEventStory.EnableEventStoryList(false); controllerEventStory.EnableEventStory(false); });
			stateMachine.Register((int)State.EventStorySelectStory, null,
				(b, c) => { controllerEventStory.EnableEventStory(true); controllerEventStory.EnableEventStorySelectList(true); },
				(c, n) => { controllerEventStory.EnableEventStorySelectList(false); controllerEventStory.EnableEventStory(false); });
		}

		/// <summary>
		/// A tab of a member's details: the details stay open while moving between tabs and to the
		/// dear point window.
		/// </summary>
		private void RegisterMemberDetails(State state, System.Action<bool, int, int> enable)
		{
			stateMachine.Register((int)state, null,
				(b, c) => { controllerMemberStory.EnableMemberStory(true); enable(true, b, c); },
				(c, n) => { enable(false, c, n); controllerMemberStory.EnableMemberStory(IsStateMemberStoryMemberDetails((State)n) || n == (int)State.MemberStorySelectMember); });
		}

		private static bool IsGroupStoryDialog(State state)
		{
			return state == State.GroupStoryDialogOpenConfirm || state == State.GroupStoryDialogBuyConfirm;
		}

		public bool IsStateMemberStoryMemberDetails(State state)
		{
			switch (state)
			{
				case State.MemberStoryTabMemberStory:
				case State.MemberStoryTabCardList:
				case State.MemberStoryTabCardStory:
				case State.MemberStoryTabPhotoList:
				case State.MemberStoryTabVoiceList:
				case State.MemberStoryDearPoint:
					return true;
			}
			return false;
		}

		public int GetStateID()
		{
			return stateMachine.StateID;
		}

		public void ChangeState(State state)
		{
			stateMachine.SetNext((int)state);
		}

		public void ChangeStateMainStorySelectStory(AlbumDBMainStory.ChapterData data)
		{
			controllerMainStory.SetDispGroupStoryData(data);
			ChangeState(State.MainStorySelectStory);
		}

		public void ChangeStateGroupStorySelectStory(AlbumDBGroup.GroupListData data)
		{
			controllerGroupStory.SetDispGroupStoryData(data);
			ChangeState(State.GroupStorySelectStory);
		}

		public void ChangeStateEventStorySelectStory(AlbumDBEvent.EventListData data)
		{
			controllerEventStory.SetDispEventStoryData(data);
			ChangeState(State.EventStorySelectStory);
		}

		/// <summary>
		/// Opens a member's details on her stories.
		/// </summary>
		public void ChangeStateMemberStoryDetailsWindow(long memberId)
		{
			controllerMemberStory.SetDispMemberData(DBMember.GetMemberData(memberId));
			controllerMemberStory.IsFirstTimeMemberStoryList = true;
			ChangeState(State.MemberStoryTabMemberStory);
		}

		public void ChangeStateMemberStoryTabMemberStory() { ChangeState(State.MemberStoryTabMemberStory); }

		public void ChangeStateMemberStoryTabCardList() { ChangeState(State.MemberStoryTabCardList); }

		public void ChangeStateMemberStoryTabCardStory() { ChangeState(State.MemberStoryTabCardStory); }

		public void ChangeStateMemberStoryTabPhotoList() { ChangeState(State.MemberStoryTabPhotoList); }

		public void ChangeStateMemberStoryTabVoiceList() { ChangeState(State.MemberStoryTabVoiceList); }

		/// <summary>
		/// The member whose details are open.
		/// </summary>
		public AlbumDBMember.MemberListData GetMemberListData()
		{
			return controllerMemberStory.DispMemberListData;
		}

		public TextureMakerController GetTextureMaker()
		{
			return textureMaker;
		}

		public Canvas GetCanvas()
		{
			return canvas;
		}

		/// <summary>
		/// The member story's transition, started from the given button.
		/// </summary>
		public TransisionAnimationController GetMemberAnimationController(Transform button)
		{
			if (memberTransition != null && button != null)
			{
				memberTransition.transform.position = button.position;
			}
			return memberTransition;
		}

		/// <summary>
		/// Leaves for the story, keeping the album's place to come back to.
		/// </summary>
		public void PlayStory(long storyId, TransisionAnimationController transition)
		{
			if (isPlayingStory)
			{
				return;
			}
			var arg = StoryLauncherArg.Create(storyId);
			if (arg == null || !SetNextScene("albumstory", transition))
			{
				return;
			}
			isPlayingStory = true;
			SetJumpArg(arg);
			MakeRestoreData(storyId);
			SetSceneArg(sceneModel);
			// The lists close knowing a story follows, so they keep their places.
			IsNextPlayStory = true;
			stateMachine.Exit();
			// The scene ends once the story's files are downloaded, as every other way to a story does.
			StartCoroutine(arg.PreLoad(() => IsDone = true));
		}

		/// <summary>
		/// To the dear point ranking of a member for a season.
		/// </summary>
		public void GotoRanking(long memberId, Quanonia.Season season, TransisionAnimationController transition)
		{
			if (IsDone = SetNextScene("dearranking", transition))
			{
				SetJumpArg(new DearRankingArg(memberId, season));
			}
		}

		/// <summary>
		/// Back one step: from a list to the one that opened it, from the top out of the album. When
		/// the album was opened on an event's stories, back from them leaves it.
		/// </summary>
		private void OnReturn()
		{
			switch ((State)stateMachine.StateID)
			{
				case State.Top:
					IsDone = SetNextScene(null);
					break;
				case State.MainStorySelectChapter:
				case State.MemberStorySelectMember:
				case State.GroupStorySelectGroup:
				case State.EventStorySelectEvent:
					ChangeState(State.Top);
					break;
				case State.MainStorySelectStory:
					ChangeState(State.MainStorySelectChapter);
					break;
				case State.MemberStoryTabCardStory:
					ChangeState(State.MemberStoryTabCardList);
					break;
				case State.MemberStoryTabMemberStory:
				case State.MemberStoryTabCardList:
				case State.MemberStoryTabPhotoList:
				case State.MemberStoryTabVoiceList:
					ChangeState(State.MemberStorySelectMember);
					break;
				case State.GroupStorySelectStory:
					ChangeState(State.GroupStorySelectGroup);
					break;
				case State.EventStorySelectStory:
					if (sceneModel.isFromEventSecne)
					{
						IsDone = SetNextScene(null);
					}
					else
					{
						ChangeState(State.EventStorySelectEvent);
					}
					break;
			}
		}

		/// <summary>
		/// Unlocking a group story with a story key: confirmed, it is opened on the server and its
		/// list shown again.
		/// </summary>
		private void OpenGroupStoryOpenConfirm()
		{
			var story = controllerGroupStory.SelectMenuItemStory;
			dialogManager.CreateConfirmUseItem(AlbumUtil.GetItemNumGroupStoryOpen(),
				() => StartCoroutine(OpenGroupStory(story)),
				() => ChangeState(State.GroupStorySelectStory));
		}

		private IEnumerator OpenGroupStory(GroupStoryController.MenuItemStory story)
		{
			yield return StoryService.RequestPostStoryGroupOpen(story.data.storyID);
			DBGroup.UpdateLocked(false, story.data.storyGroupID, story.data.storyID);
			controllerGroupStory.EnableGroupStorySelectList(false);
			controllerGroupStory.EnableGroupStorySelectList(true);
			ChangeState(State.GroupStorySelectStory);
		}

		/// <summary>
		/// With no story key, one is bought for diamonds; then the key is offered for use.
		/// </summary>
		private void OpenGroupStoryBuyConfirm()
		{
			dialogManager.CreateConfirmBuy(1, AlbumUtil.GetPlayerDiamondNum(), AlbumUtil.GetDiamondPriceGroupStoryOpenItem(),
				() => StartCoroutine(BuyGroupStoryKey()),
				() => ChangeState(State.GroupStorySelectStory));
		}

		private IEnumerator BuyGroupStoryKey()
		{
			yield return ShopService.RequestShopBuy(AlbumUtil.GetShopIDGroupStoryOpenItem());
			dialogManager.CreateResult(() => ChangeState(State.GroupStoryDialogOpenConfirm));
		}

		/// <summary>
		/// The model is filled from the controllers' places before leaving for a story.
		/// </summary>
		private void MakeRestoreData(long storyId)
		{
			sceneModel.isEnable = true;
			sceneModel.state = stateMachine.StateID;
			sceneModel.disquanoNiaStoryID = storyId;

			sceneModel.dispChapterID = controllerMainStory.DispMenuItemChapter != null ? controllerMainStory.DispMenuItemChapter.masterChapterID : 0;
			sceneModel.scrollPositionChapterList = controllerMainStory.RestoreChapterListScrollPosition;
			sceneModel.scrollRectYStageList = controllerMainStory.RestoreScrollYStageList;

			sceneModel.dispMemberID = controllerMemberStory.DispMemberListData != null ? controllerMemberStory.DispMemberListData.masterMemberID : 0;
			sceneModel.dispMemberCardID = controllerMemberStory.DispCardStoryMasterCardID;
			sceneModel.scrollPositionMemberList = controllerMemberStory.RestoreMemberListPosition;
			sceneModel.scrollPositionMemberStoryList = controllerMemberStory.RestoreMemberStoryListPosition;
			sceneModel.scrollPositionCardList = controllerMemberStory.RestoreCardListPosition;
			sceneModel.scrollPositionCardStoryList = controllerMemberStory.RestoreCardStoryListPosition;
			sceneModel.scrollPositionPhotoList = controllerMemberStory.RestorePhotoListPosition;
			sceneModel.scrollPositionVoiceList = controllerMemberStory.RestoreVoiceListPosition;
			sceneModel.scrollPositionDearRankingList = controllerMemberStory.RestoreDearPointRankingListPosition;

			sceneModel.dispStoryGroupID = controllerGroupStory.DispGroupListData != null ? controllerGroupStory.DispGroupListData.storyGroupID : 0;
			sceneModel.scrollPositionGroupList = controllerGroupStory.RestoreGroupListScrollPosition;
			sceneModel.scrollRectYGroupStoryList = controllerGroupStory.RestoreScrollYStoryList;

			sceneModel.dispFeatureID = controllerEventStory.DispEventStoryData != null ? controllerEventStory.DispEventStoryData.masterFeatureID : sceneModel.dispFeatureID;
			sceneModel.scrollPositionEventList = controllerEventStory.RestoreEventListScrollPosition;
			sceneModel.scrollRectYEventStoryList = controllerEventStory.RestoreScrollYStoryList;
		}

		/// <summary>
		/// The controllers get their places back from the model, before they initialize.
		/// </summary>
		private void Restore()
		{
			controllerMainStory.RestoreDispChapterID = sceneModel.dispChapterID;
			controllerMainStory.RestoreChapterListScrollPosition = sceneModel.scrollPositionChapterList;
			controllerMainStory.RestoreScrollYStageList = sceneModel.scrollRectYStageList;

			controllerMemberStory.RestoreDispMemberID = sceneModel.dispMemberID;
			controllerMemberStory.DispCardStoryMasterCardID = sceneModel.dispMemberCardID;
			controllerMemberStory.RestoreMemberListPosition = sceneModel.scrollPositionMemberList;
			controllerMemberStory.RestoreMemberStoryListPosition = sceneModel.scrollPositionMemberStoryList;
			controllerMemberStory.RestoreCardListPosition = sceneModel.scrollPositionCardList;
			controllerMemberStory.RestoreCardStoryListPosition = sceneModel.scrollPositionCardStoryList;
			controllerMemberStory.RestorePhotoListPosition = sceneModel.scrollPositionPhotoList;
			controllerMemberStory.RestoreVoiceListPosition = sceneModel.scrollPositionVoiceList;
			controllerMemberStory.RestoreDearPointRankingListPosition = sceneModel.scrollPositionDearRankingList;

			controllerGroupStory.RestoreDispStoryGroupID = sceneModel.dispStoryGroupID;
			controllerGroupStory.RestoreGroupListScrollPosition = sceneModel.scrollPositionGroupList;
			controllerGroupStory.RestoreScrollYStoryList = sceneModel.scrollRectYGroupStoryList;
			controllerGroupStory.IsFirstTimeCalculationScrollYGroupListStartStorySelect = sceneModel.dispStoryGroupID != 0;

			controllerEventStory.RestoreDispFeatureID = sceneModel.dispFeatureID;
			controllerEventStory.RestoreEventListScrollPosition = sceneModel.scrollPositionEventList;
			controllerEventStory.RestoreScrollYStoryList = sceneModel.scrollRectYEventStoryList;
		}
	}
}
