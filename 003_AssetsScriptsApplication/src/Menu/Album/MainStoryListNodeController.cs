/*
 * Draws one chapter entry in the album's scrolling chapter list. UpdateNodeInner takes the chapter
 * data, looks up the master chapter, and shows either the locked layout or the normal layout. The
 * click handler is registered once in Awake. A click on an unlocked chapter asks AlbumSceneManager
 * to switch to story selection for that chapter.
 */
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Album
{
	public class MainStoryListNodeController : ScrollListNode
	{
		/* Serialize field */
		/* ========================== */
		[SerializeField]
		private GameObject objectBase = null;

		[SerializeField]
		private GameObject objectNeutral = null;
		[SerializeField]
		private Text textChapterNoNeutral = null;
		[SerializeField]
		private GameObject objectNewBadge = null;

		[SerializeField]
		private GameObject objectInvertLock = null;
		[SerializeField]
		private Text textChapterNoInvertLock = null;


		[SerializeField]
		private UIButton buttonNode = null;

		/// <summary>
		/// タイトル.
		/// </summary>
		[SerializeField]
		private Text textTitle = null;
		/* ========================== */


		private AlbumDBMainStory.ChapterData nodeData;
		/* ========================== */


		private void Awake()
		{
			// ボタン押下処理.
			this.buttonNode.onClick.AddListener (this.OnSelectNode);
		}


		protected override void UpdateNodeInner(object data)
		{
			this.nodeData = data as AlbumDBMainStory.ChapterData;
			Quanonia.Chapter mas = MasterUtil.GetChapter (this.nodeData.masterChapterID);

			// A locked chapter shows its name with a hidden title. The new badge is not touched in
			// this case.
			if (this.nodeData.isLock) {
                objectNeutral.SetActive(false);
                objectInvertLock.SetActive(true);
				this.textTitle.text = ParameterTextUtil.HiddenSecret();
				this.textChapterNoInvertLock.text = mas.name;
			}
			else
			{
                objectNeutral.SetActive(true);
                objectInvertLock.SetActive(false);
				// An unlocked chapter uses the master description as its title and shows the badge
				// when the chapter is new.
				this.textTitle.text = mas.description;
				this.textChapterNoNeutral.text = mas.name;
				objectNewBadge.SetActive (this.nodeData.isNew);
			}
		}


		private void OnSelectNode()
		{
			// Clicks are ignored on a node that has no data yet or whose chapter is locked.
			if (this.nodeData != null && !this.nodeData.isLock) {
				AlbumSceneManager.Instance.ChangeStateMainStorySelectStory (this.nodeData);
			}
		}

	}
}
