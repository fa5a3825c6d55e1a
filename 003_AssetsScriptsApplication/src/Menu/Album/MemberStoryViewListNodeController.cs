/*
 * Renders one row of a member's story list. UpdateNodeInner fills the title, lock cover, new
 * badge, media icon and required dear points from a MemberStoryData. The play button marks the
 * story as played and starts it, but only for an unlocked row.
 */
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Album
{
	public class MemberStoryViewListNodeController : ScrollListNode
	{
		[SerializeField]
		private GameObject		objectBase;
		[SerializeField]
		private GameObject		objectNeutral;
		[SerializeField]
		private UIButton		buttonPlay;
		[SerializeField]
		private GameObject		objectNewBadge;
		[SerializeField]
		private GameObject		objectInvertLock;
		[SerializeField]
		private Text			textTitle;
		[SerializeField]
		private GameObject		objectIconStory;
		[SerializeField]
		private GameObject		objectIconMovie;
		[SerializeField]
		private GameObject		objectIconAR;
		[SerializeField]
		private Text			textNeedDearPoint;

		private DB.AlbumDBMember.MemberStoryData	nodeData	= null;

        public void Enable(bool isEnable)
		{
			objectBase.SetActive(isEnable);
        }

		/// <summary>
		/// The listener is registered in Awake, once per node instance, and the node is reused for
		/// whatever data it is given later.
		/// </summary>
		void Awake()
		{
			buttonPlay.onClick.AddListener(OnSelectNode);
        }


		protected override void UpdateNodeInner(object data)
		{
			nodeData	= data as DB.AlbumDBMember.MemberStoryData;
			// The master story is looked up even for locked rows, but its title is shown only when
			// the row is unlocked.
			Quanonia.Story masterStory = MasterUtil.GetStory(nodeData.masterStoryID);

			objectBase.SetActive(true);

			if (nodeData.isLock)
			{
				objectNeutral.SetActive(false);
				objectInvertLock.SetActive(true);
			}
			else
			{
				objectNeutral.SetActive(true);
				objectInvertLock.SetActive(false);
				objectNewBadge.SetActive(nodeData.isNewBadge);
			}

			textTitle.text	= nodeData.isLock
				? ParameterTextUtil.HiddenSecret()
				: masterStory.title;

			// At most one icon is shown: the one matching the media type. A type outside these
			// three hides all of them.
			objectIconStory.SetActive(nodeData.mediaType == MasterUtil.StoryMediaType.Story);
			objectIconMovie.SetActive(nodeData.mediaType == MasterUtil.StoryMediaType.Movie);
			objectIconAR.SetActive(nodeData.mediaType == MasterUtil.StoryMediaType.AR);

			textNeedDearPoint.text = ParameterTextUtil.Dearpoint( nodeData.needDearpoint );
		}

        private void OnSelectNode()
		{
			// Taps are ignored before any data has been bound and on locked rows.
			if ( nodeData != null && ! nodeData.isLock )
			{
				// 既読に更新
				AlbumSceneManager.Instance.DBMember.UpdatePlayed( true, nodeData.masterMemberID, nodeData.masterStoryID );
				// The played flag is written before playback starts, and the animation controller
				// is obtained from the play button's transform.
				AlbumSceneManager.Instance.PlayStory( nodeData.masterStoryID, AlbumSceneManager.Instance.GetMemberAnimationController( buttonPlay.transform ) );
			}
		}
    }
}
