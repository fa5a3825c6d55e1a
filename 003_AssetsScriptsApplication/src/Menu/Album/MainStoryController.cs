/*
 * Controls the album's main story screen, which has two views. The chapter list is a scroll list
 * filled from the DB's chapter list. The stage list has one node instantiated for each stage of
 * the chosen chapter. Each view saves its scroll position when it is hidden and restores it when
 * it is shown again. The chapter list restores at once. The stage list sets a request that
 * UpdateLate carries out later. RestoreScrollYStageList uses 2f to mean no saved position, a value
 * outside the 0–1 range of a normalized scroll position.
 */
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Album
{
	public class MainStoryController : ControllerBase
	{
		/* Serialize field */
		/* ========================== */
		[SerializeField]
		private GameObject mainStory = null;

		[SerializeField] private ScrollListController controllerMainStoryList = null;

		[SerializeField]
		private GameObject mainStoryListViewGroup = null;

		[SerializeField]
		private GridLayoutGroup mainStoryContentListViewGroupGridLayoutGroup = null;

		[SerializeField]
		private ScrollRect scrollRectMainStoryListViewGroup = null;

		[SerializeField]
		private GameObject mainStoryListNode = null;

		[SerializeField]
		private GameObject mainStoryTopicListViewGroup = null;

		[SerializeField]
		private GameObject mainStoryTopicListViewGroupContent = null;

		[SerializeField]
		private VerticalLayoutGroup mainStoryTopicContentListViewGroup = null;

		[SerializeField]
		private ScrollRect scrollRectMainStoryTopicListViewGroup = null;

		[SerializeField]
		private GameObject mainStoryTopicListNode = null;
		/* ========================== */


		private List<AlbumDBMainStory.ChapterData> chapterList;
		/// <summary>
		/// Filled by EnableStageList(true) and emptied by DeleteStageItemList, which also destroys
		/// each node's GameObject.
		/// </summary>
		private List<MenuItemStage> stageItemList = new List<MenuItemStage>(); 

		private AlbumDBMainStory.ChapterData dispMenuItemChapter = null;
		public AlbumDBMainStory.ChapterData DispMenuItemChapter {
			get { return this.dispMenuItemChapter; }
		}

		/// <summary>
		/// EnableStageList uses this to find the chapter again when no chapter has been passed in
		/// through SetDispGroupStoryData.
		/// </summary>
		public long RestoreDispChapterID { get; set; }
		private Vector2 restoreChapterListScrollPosition;
		public Vector2 RestoreChapterListScrollPosition {
			get { return this.restoreChapterListScrollPosition; }
			set { this.restoreChapterListScrollPosition = value; }
		}
		/// <summary>
		/// 2f means nothing is saved. Any other value is a normalized vertical position that
		/// UpdateLate applies once.
		/// </summary>
		public float RestoreScrollYStageList {
			get; set;
		}


		/// <summary>
		/// Set only on a first entry that is not a restore. The first EnableChapterList(true) uses
		/// it and clears it, so later entries restore the saved position.
		/// </summary>
		bool isFirstTimeCalculationScrollYChapterList;
		/// <summary>
		/// Set by EnableStageList(true). It stays set until UpdateLate has applied a scroll
		/// position.
		/// </summary>
		bool isRequestChangeRestoreScrollYStageList = false;


		protected override void OnInitailize ()
		{
			// 状態初期化.

			this.EnableMainStory (false);
			this.EnableMainStoryListViewGroup (false);
			this.EnableMainStoryListNode (false);
			this.EnableMainStoryTopicListViewGroup (false);
			this.EnableMainStoryTopicListNode (false);

			// On a restore both fields are left as they are. The chapter list then returns to its
			// saved position, and the stage list keeps any value stored before the screen was
			// left.
			if (!AlbumSceneManager.Instance.IsRestore)
			{
				// 通常初回.
				isFirstTimeCalculationScrollYChapterList = true;
				this.RestoreScrollYStageList = 2f;
			}
		}


		public void Destroy()
		{
			dispMenuItemChapter = null;
			DeleteStageItemList ();
		}


		public void UpdateLate()
		{
			if (isRequestChangeRestoreScrollYStageList) {

				// For example, a saved 0.35 is applied as it is, the request is cleared, and the
				// value is reset to 2f.
				if (!this.RestoreScrollYStageList.Equals (2f)) {

					// 再来店対応.

					this.scrollRectMainStoryTopicListViewGroup.verticalNormalizedPosition = this.RestoreScrollYStageList;

					// 演出対応リクエストを解除.
					isRequestChangeRestoreScrollYStageList = false;

					// Pos value restoreClear.
					this.RestoreScrollYStageList = 2f;

				} else {

					// 通常.

					RectTransform content = this.mainStoryTopicListViewGroupContent.transform as RectTransform;
					RectTransform view = this.mainStoryTopicListNode.transform as RectTransform;

					// If the content is not taller than the view, the request stays set and is
					// checked again on the next call.
					if (content.sizeDelta.y > view.sizeDelta.y) {

						// 実コンテンツを対象とする。

						int dispIndex = 0;

						// An index of 0 asks for the ratio that puts the first stage node at the
						// top.
						float posY = AlbumUtil.CalculationScrollListRatioFromDispIndex (this.mainStoryTopicListNode,
							this.scrollRectMainStoryTopicListViewGroup,
							this.mainStoryTopicContentListViewGroup.transform,
							this.mainStoryTopicContentListViewGroup.spacing,
							dispIndex);

						this.scrollRectMainStoryTopicListViewGroup.verticalNormalizedPosition = posY;

						// 演出対応リクエストを解除.
						isRequestChangeRestoreScrollYStageList = false;
					}
				}
			}
		}


		public void EnableMainStory(bool isEnable)
		{
			this.mainStory.SetActive (isEnable);
		}

		public void EnableMainStoryListViewGroup(bool isEnable)
		{
			this.mainStoryListViewGroup.SetActive (isEnable);
		}

		public void EnableMainStoryListNode(bool isEnable)
		{
			this.mainStoryListNode.SetActive (isEnable);
		}

		public void EnableMainStoryTopicListViewGroup(bool isEnable)
		{
			this.mainStoryTopicListViewGroup.SetActive (isEnable);
		}

		public void EnableMainStoryTopicListNode(bool isEnable)
		{
			this.mainStoryTopicListNode.SetActive (isEnable);
		}

		public void EnableChapterList(bool isEnable)
		{
			this.EnableMainStory (isEnable);
			this.EnableMainStoryListViewGroup (isEnable);
			if (isEnable) {
				// The scroll list is given a copy, so the DB's own list is not the one it holds.
				this.chapterList = new List<AlbumDBMainStory.ChapterData>(AlbumSceneManager.Instance.DBMainStory.ChapterList);
				// スクロールリストのセットアップ.
				this.controllerMainStoryList.Initialize(null);
				this.controllerMainStoryList.UpdateList(this.chapterList);

				if (this.isFirstTimeCalculationScrollYChapterList)
				{
					AlbumDBMainStory.ChapterData lastData = AlbumSceneManager.Instance.DBMainStory.GetYoungChapterData();
					// FindIndex returns -1 when the chapter is not found, and the Max below clamps
					// that to 0. For example, -1 becomes 0, so the list starts at its first
					// chapter.
					int idx = lastData == null ? 0 : this.chapterList.FindIndex (d => d.masterChapterID == lastData.masterChapterID);
					idx = System.Math.Max (idx, 0);
					this.controllerMainStoryList.MoveToIndexPosition (idx, 0.0f, false);
					this.isFirstTimeCalculationScrollYChapterList = false;

				}
				else
				{
					// Uses the position saved by the last EnableChapterList(false).
					this.controllerMainStoryList.MoveToTargetPosition (this.restoreChapterListScrollPosition, 0.0f);
				}
			} else {
				// The position must be read before Terminate clears the list.
				this.restoreChapterListScrollPosition = this.controllerMainStoryList.GetContentPosition ();
				this.controllerMainStoryList.Terminate();
				this.chapterList = null;
			}
		}

		/// <summary>
		/// チャプター一覧よりノードデータを経由してポインタを受け取る.
		/// </summary>
		public void SetDispGroupStoryData(AlbumDBMainStory.ChapterData data)
		{
			this.dispMenuItemChapter = data;
		}

		public void EnableStageList(bool isEnable)
		{
			this.EnableMainStory (isEnable);
			this.EnableMainStoryTopicListViewGroup (isEnable);
			if (isEnable)
			{
				if (this.dispMenuItemChapter == null)
				{
					// 保存済みのチャプターIDから復元する.
					this.dispMenuItemChapter = AlbumSceneManager.Instance.DBMainStory.ChapterList.FirstOrDefault(d => d.masterChapterID == this.RestoreDispChapterID);
				}

				foreach (AlbumDBMainStory.StageData stageData in this.dispMenuItemChapter.stageList) {

						MenuItemStage menuItem = new MenuItemStage ();

						GameObject go = (GameObject)Instantiate (mainStoryTopicListNode);
						MainStoryTopicListNodeController nodeController = go.GetComponent<MainStoryTopicListNodeController>();
						go.SetActive (true);
						go.transform.SetParent (this.mainStoryTopicListViewGroupContent.transform, false);
						// A locked stage shows its number and a hidden title. An unlocked stage
						// shows its title from the master story of storyIDAfter, with its new and
						// lock markers.
						if (stageData.isStageLock) {
							nodeController.itemLock.SetActive (true);
							nodeController.itemNeutral.SetActive (false);
							nodeController.textLockStageNo.text = stageData.stageNo.ToString ();
							nodeController.textLockStageTitle.text = ParameterTextUtil.HiddenSecret ();
						} else {
							nodeController.itemLock.SetActive (false);
							nodeController.itemNeutral.SetActive (true);
							Quanonia.Story masterStory = MasterUtil.GetStory (stageData.storyIDAfter);
							nodeController.textStageNo.text = stageData.stageNo.ToString ();
							nodeController.textStageTitle.text = masterStory.title;
							nodeController.itemBeforeNew.SetActive (stageData.isStoryBeforeNew);
							nodeController.itemAfterLock.SetActive (stageData.isStoryAfterLock);
							nodeController.itemAfterNew.SetActive (stageData.isStoryAfterNew);
							nodeController.buttonPlayAfterStory.enabled = !stageData.isStoryAfterLock;
						}

						// The handlers capture menuItem, which is filled in a few lines below.
						// That happens before any click can reach them.
						nodeController.buttonPlayBeforeStory.onClick.AddListener (() => {
							this.OnClickButtonPlayBeforeStory (menuItem, nodeController.GetTransitionControllerBeforeStory ());
						});
						nodeController.buttonPlayAfterStory.onClick.AddListener (() => {
							this.OnClickButtonPlayAfterStory (menuItem, nodeController.GetTransitionControllerAfterStory ());
						});


						menuItem.prefabInstant = go;
						menuItem.nodeController = nodeController;
						menuItem.stageData = stageData;
						this.stageItemList.Add(menuItem);
				}

				// 戻り値となるスクロール位置の値は変わる為、ここではまだ設定できない。演出対応のLateにリクエストへ.
				this.isRequestChangeRestoreScrollYStageList = true;

			}
			else
			{
				// The saved stage scroll position is kept only when the screen is left to play a
				// story, so coming back restores it. In every other case it is reset to 2f, and
				// the next entry scrolls to the top.
				if (!AlbumSceneManager.Instance.IsNextPlayStory)
				{
					this.RestoreScrollYStageList = 2f;
				}
				this.DeleteStageItemList();
			}
		}

		private void OnClickButtonPlayBeforeStory(MenuItemStage menuItemStage, Assets.Scripts.Application.Transision.TransisionAnimationController transitionController)
		{
			// A locked before-story is ignored. Otherwise the scroll position is saved, the stage
			// is marked as played with the before flag set to true, and the story starts.
			if (!menuItemStage.stageData.isStoryBeforeLock) {
				this.RestoreScrollYStageList = this.scrollRectMainStoryTopicListViewGroup.verticalNormalizedPosition;
				AlbumSceneManager.Instance.DBMainStory.UpdatePlayed(true, menuItemStage.stageData.chapterID, menuItemStage.stageData.masterStageID, true);
				AlbumSceneManager.Instance.PlayStory(menuItemStage.stageData.storyIDBefore, transitionController);
			}
		}

		private void OnClickButtonPlayAfterStory(MenuItemStage menuItemStage, Assets.Scripts.Application.Transision.TransisionAnimationController transitionController)
		{
			// Works the same as the before-story handler, but checks the after-lock and passes
			// false to UpdatePlayed.
			if (!menuItemStage.stageData.isStoryAfterLock) {
				this.RestoreScrollYStageList = this.scrollRectMainStoryTopicListViewGroup.verticalNormalizedPosition;
				AlbumSceneManager.Instance.DBMainStory.UpdatePlayed(true, menuItemStage.stageData.chapterID, menuItemStage.stageData.masterStageID, false);
				AlbumSceneManager.Instance.PlayStory(menuItemStage.stageData.storyIDAfter, transitionController);
			}
		}

		private void DeleteStageItemList()
		{
			foreach (MenuItemStage itemStage in this.stageItemList) {
				// Unity's Destroy is delayed, so the node is detached first to take it out of the
				// layout straight away.
				itemStage.prefabInstant.transform.SetParent (null, false);
				Destroy (itemStage.prefabInstant);
				itemStage.prefabInstant = null;
			}
			this.stageItemList.Clear ();
		}

		/// <summary>
		/// Links one stage's node instance, its controller and its stage data.
		/// </summary>
		private class MenuItemStage
		{
			public GameObject prefabInstant = null;
			public MainStoryTopicListNodeController nodeController = null;
			public AlbumDBMainStory.StageData stageData = null;
		}

	}
}
