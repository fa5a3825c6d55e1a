/*
 * Drives the album's top menu, with entries for main, member, group and event stories; each entry
 * switches the album scene to its selection state. EnableTopGroup shows or hides the menu and
 * decides whether the event entry is unlocked. The lock cover's active flag then serves as the one
 * source for both the event button's enabled flag and the check in OnClickButtonEvent, so that
 * method relies on EnableTopGroup having run.
 */
using Assets.Scripts.Application.Tutorial;
using Firebase;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UnityEngine;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Cri;

namespace Assets.Scripts.Application.Menu.Album
{
	class TopMenuController : ControllerBase
	{
		/// <summary>
		/// トップメニュー
		/// </summary>
		[SerializeField]
		private GameObject		topGroup;
		[SerializeField]
		private GameObject		topEventBtnLockCover;
		[SerializeField]
		private UIButton		buttonMainStory;
		[SerializeField]
		private GameObject		newIconMainStory;
		[SerializeField]
		private UIButton		buttonMember;
		[SerializeField]
		private GameObject		newIconMember;
		[SerializeField]
		private UIButton		buttonGroup;
		[SerializeField]
		private GameObject		newIconGroup;
		[SerializeField]
		private UIButton		buttonEvent;
		[SerializeField]
		private GameObject		newIconEvetn;

		[SerializeField]
		private UnityEngine.UI.Text textEventUnlockCondition;

		private	enum MenuItem
		{
			MainStory,
			Member,
			Group,
			Event,

			MaxNum,
		}


		/// <summary>
		/// The group starts hidden, and the click listeners are added once here.
		/// </summary>
		protected override void OnInitailize()
		{
			this.EnableTopGroup( false );

			// メインストーリーを押下にて選択
			this.buttonMainStory.onClick.AddListener(OnClickButtonMainStory);
			// メンバーを押下にて選択
			this.buttonMember.onClick.AddListener(OnClickButtonMember);
			// グループを押下にて選択
			this.buttonGroup.onClick.AddListener(OnClickButtonGroup);
			// イベントを押下にて選択
			this.buttonEvent.onClick.AddListener(OnClickButtonEvent);
			
		}

        public void EnableTopGroup( bool isEnable )
		{
			this.topGroup.SetActive( isEnable );

			// The event entry unlocks if either check passes: the user's level meets the feature
			// unlock, or the event DB reports an open event.
			bool isEventUnlocked = false;
			// アンロック条件を満たしている場合
			if ( isEnable )
			{
                if (MasterUtil.IsFeatureUnlocked(UserService.StoredData.user.level))
				{
					isEventUnlocked = true;
				}

				// 開催中かつ解放済みイベントがあるかどうか
				if ( AlbumSceneManager.Instance.DBEvent.IsAllOpenEventWrap() )
				{
					isEventUnlocked = true;
				}
			}

			// The cover shows only when the menu is enabled and the event is locked. For example,
			// if the level is too low and no event is open, the cover turns on; hiding the menu
			// always turns it off.
			this.topEventBtnLockCover.SetActive( isEnable && ! isEventUnlocked );
			// Because the button follows the cover, hiding the menu leaves the event button
			// enabled.
			this.buttonEvent.enabled = ! this.topEventBtnLockCover.activeSelf;

			if ( isEnable )
			{
				// The localized label is used as a format string, with the event unlock level
				// inserted.
				I2.Loc.LocalizedString unlockCondition = "Album/LabelEventTopUnlockCondition";
				this.textEventUnlockCondition.text = string.Format((string)unlockCondition, AlbumUtil.GetUnlockUserLevelEvent() );
			}
		}

        /// <summary>
        /// メインストーリ
        /// </summary>
        public void OnClickButtonMainStory()
		{
            AlbumSceneManager.Instance.ChangeState(AlbumSceneManager.State.MainStorySelectChapter);
        }

        /// <summary>
        /// メンバー
        /// </summary>
        public void OnClickButtonMember()
		{
            AlbumSceneManager.Instance.ChangeState( AlbumSceneManager.State.MemberStorySelectMember );
        }

        /// <summary>
        /// グループ
        /// </summary>
        public void OnClickButtonGroup()
		{
			// 解放チェックは行いません
			AlbumSceneManager.Instance.ChangeState( AlbumSceneManager.State.GroupStorySelectGroup );
        }

        /// <summary>
        /// イベント
        /// </summary>
        public void OnClickButtonEvent()
		{
			// This branches on the cover rather than on a state, and plays the decide or the
			// cancel sound to match.
			if ( ! this.topEventBtnLockCover.activeSelf )
			{
				AlbumSceneManager.Instance.ChangeState( AlbumSceneManager.State.EventStorySelectEvent );
				Singleton<Sound>.Instance.Play( new Sound.PlayInfoSystemSe( (int)Sound.SeId.Decide ), false );
			}
			else
			{
				Singleton<Sound>.Instance.Play( new Sound.PlayInfoSystemSe( (int)Sound.SeId.Cancel ), false );
			}
        }
    }
}
