/*
 * Shows one entry of a group story list by switching serialized scene objects on or off and
 * filling its texts. Setup draws the lock state, title, unlock condition, media icon and new badge
 * in one pass. Callers then attach tap handlers through the SetAction methods and can later toggle
 * the whole entry, its lock part or its badge on their own. The transition animation component is
 * only handed out here, never driven.
 */
using Assets.Scripts.Application.Transision;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Album
{
    /// <summary>
    /// The only state is the set of inspector references, and every display change writes straight
    /// to SetActive or Text.text on them.
    /// </summary>
    public class GroupStorySelectListNodeController : ControllerBase
    {
        // 項目ベース
        [SerializeField]
        private GameObject objectBase;
        // 項目ベース（通常）.
        [SerializeField]
        private GameObject objectNeutral;
        // 項目選択ボタン.
        [SerializeField]
        private UIButton buttonPlay;
        // 項目ロック状態.
        [SerializeField]
        private GameObject objectLockItem;
        // 項目ロック解除選択ボタン.
        [SerializeField]
        private UIButton buttonLockItem;
        // 項目ロック解除選択ボタン.
        [SerializeField]
        private UIButton buttonKeyIcon;
        // 項目NEWバッジ.
        [SerializeField]
        private GameObject objectNewBadge;
        // 映画マーク表示.
        [SerializeField]
        private GameObject objectIconMovie;
        // ストーリーマーク表示.
        [SerializeField]
        private GameObject objectIconStory;
        // 解除条件テキスト.
        [SerializeField]
        private Text textCondition;
        // タイトルテキスト.
        [SerializeField]
        private Text textStoryTitle;
        // 開放状態オブジェクト
        [SerializeField]
        private GameObject objectInvertLock;
        // トランジションアニメーション
        [SerializeField]
        private TransisionAnimationController transitionAnimatorController;

        /// <summary>
        /// 有効/無効化する.
        /// </summary>
        /// <param name="isEnable"></param>
        public void Enable(bool isEnable)
        {
            objectBase.SetActive(isEnable);
        }

        /// <summary>
        /// 項目の表示を設定する
        /// </summary>
        public void Setup(
                string condition,
                string title, 
                MasterUtil.StoryMediaType mediaType, 
                bool isStoryOpen, 
                bool isLockItem,
                bool isNew
            )
        {
            // 通常モードで表示.
            objectNeutral.SetActive(true);

            // ロック状態の表示.
            EnableLockItem(isLockItem);
            // The overlay follows isStoryOpen, not isLockItem, so with isStoryOpen false and
            // isLockItem false the overlay is shown and the title is masked while the lock item
            // stays hidden.
            objectInvertLock.SetActive(!isStoryOpen);

            // 解除条件の表示.
            textCondition.text = condition;

            // ストーリータイトルの表示.
            textStoryTitle.text = isStoryOpen ? title : ParameterTextUtil.HiddenSecret();

            // メディアタイプの表示.
            objectIconMovie.SetActive(mediaType == MasterUtil.StoryMediaType.Movie);
            // Only one icon can be shown, and a media type that is neither Movie nor Story hides
            // both.
            objectIconStory.SetActive(mediaType == MasterUtil.StoryMediaType.Story);

            // バッジ状態の表示
            EnableNewBadge(isNew);
        }

        /// <summary>
        /// ロック状態の設定
        /// </summary>
        public void EnableLockItem(bool isEnable)
        {
            objectLockItem.SetActive(isEnable);
        }

        public void EnableNewBadge(bool isEnable)
        {
            objectNewBadge.SetActive(isEnable);
        }

        /// <summary>
        /// 再生開始ボタンタップ時の処理設定
        /// </summary>
        public void SetActionButtonPlay(UnityAction action)
        {
            // AddListener appends, so calling this twice runs the action twice per tap.
            buttonPlay.onClick.AddListener(action);
        }

        /// <summary>
        /// ロック解除ボタンタップ時の処理設定
        /// </summary>
        public void SetActionButtonLockItem(UnityAction action)
        {
            // The same action goes on both the lock button and the key icon, so a tap on either
            // one unlocks through the same path.
            buttonLockItem.onClick.AddListener(action);
            buttonKeyIcon.onClick.AddListener(action);
        }

        /// <summary>
        /// トランジションコントローラ
        /// </summary>
        public TransisionAnimationController GetTransitionAnimationController()
        {
            // Returns the inspector reference unchanged so callers can play the entry's
            // transition.
            return transitionAnimatorController;
        }
    }
}
