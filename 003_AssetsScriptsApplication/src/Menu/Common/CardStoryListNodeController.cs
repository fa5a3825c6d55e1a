/*
 * Drives one row of a card-story list. Each Setup method makes the row one of three layouts
 * (normal story, branch line or awakening pair): it shows that layout's base object, hides the
 * other two and records nodeType. GetNodeHeight reads the height from the base matching nodeType,
 * so it returns 0 before any setup. The story setups fill the condition and title text, switch
 * between unlocked and locked views, pick a media icon and hook the play button to a caller action
 * that receives this node's TransisionAnimationController. SetupTransitionAnimation initializes
 * all three of those controllers.
 */
using Quanonia;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
    public class CardStoryListNodeController : ControllerBase
    {
        #region CommonBase
        ///上記ベースオブジェクト
        [SerializeField]
        private GameObject objectBase;

        /// <summary>
        /// None is the type a node has before any Setup method runs.
        /// </summary>
        public enum NodeType
        {
            None,
            Normal,
            Branch,
            Awakening,
        }
        /// <summary>
        /// Read only by GetNodeHeight to choose which base object to measure.
        /// </summary>
        private NodeType nodeType = NodeType.None;

        /// <summary>
        /// ノードの表示有効化
        /// </summary>
        /// <param name="isEnable">有効化</param>
        public void Enable(bool isEnable)
        {
            // Toggles only the row's outer base; the layout objects underneath keep their own
            // active states.
            objectBase.SetActive(isEnable);
        }
        #endregion

        #region ノーマルストーリー
        ///ノーマルストーリーベースオブジェクト
        [SerializeField]
        private GameObject objectNormalBase;

        ///Neutralベースオブジェクト
        [SerializeField]
        private GameObject objectNeutral;
        ///ストーリーのタイトル
        [SerializeField]
        private Text textStoryTitle;
        ///再生ボタン
        [SerializeField]
        private Assets.Scripts.Application.UI.UIButton buttonPlay;
        ///かくいノードの再生ボタンNEWアイコン
        [SerializeField]
        private GameObject objectNewBadge;

        ///InvertLockオブジェクト
        [SerializeField]
        private GameObject objectInvertLock;
        ///InvertLock時のストーリー名テキスト
        [SerializeField]
        private Text textInvertLockLabel;

        ///再生条件
        [SerializeField]
        private Text textCondition;

        ///ストーリー種別アイコン
        [SerializeField]
        private GameObject objectStoryIcon;
        /// <summary>
        /// The Story, Movie and AR icon objects are toggled by media type in SetupNormal.
        /// </summary>
        [SerializeField]
        private GameObject objectMovieIcon;
        [SerializeField]
        private GameObject objectARIcon;

        /// <summary>
        /// ノーマルストーリー設定
        /// </summary>
        /// <param name="condition">再生条件テキスト</param>
        /// <param name="title">ストーリー名</param>
        /// <param name="isLock">LOCKオブジェクト</param>
        /// <param name="buttonAction">ボタンイベント</param>
        public void SetupNormal(string condition, string title, MasterUtil.StoryMediaType mediaType, bool isLock, bool isNew,
            UnityAction<Assets.Scripts.Application.Transision.TransisionAnimationController> buttonAction)
        {
            // objectBranchLine and objectAwakeningBase are declared in later regions and are
            // hidden here so that only the normal layout shows.
            nodeType = NodeType.Normal;
            objectNormalBase.SetActive(true);
            objectBranchLine.SetActive(false);
            objectAwakeningBase.SetActive(false);

            // The unlocked view and the lock view are mutually exclusive, driven by isLock.
            objectNeutral.SetActive(!isLock);
            objectInvertLock.SetActive(isLock);

            // The condition text is written in both states, so a locked node still shows how it is
            // unlocked.
            textCondition.text = condition;

            // A locked node gets the title in its lock label and a hidden NEW badge, and no play
            // listener is added here.
            if (!isLock)
            {
                textStoryTitle.text = title;
                objectNewBadge.SetActive(isNew);

                // The lambda captures buttonAction and, on click, passes this node's normal-story
                // animation controller.
                buttonPlay.onClick.AddListener(() =>
                {
                    buttonAction.Invoke(transitionAnimationControllerNormalStory);
                });
            }
            else
            {
                textInvertLockLabel.text = title;
                objectNewBadge.SetActive(false);
            }

            // Exactly one icon shows for Story, Movie or AR. For any other media type all three
            // are hidden.
            objectStoryIcon.SetActive(mediaType == MasterUtil.StoryMediaType.Story);
            objectMovieIcon.SetActive(mediaType == MasterUtil.StoryMediaType.Movie);
            objectARIcon.SetActive(mediaType == MasterUtil.StoryMediaType.AR);
        }
        #endregion

        #region ブランチ
        ///分岐ノードベースオブジェクト
        [SerializeField]
        private GameObject objectBranchLine;

        /// <summary>
        /// 分岐ノード設定
        /// </summary>
        public void SetupBranchNode()
        {
            // A branch node shows only its connecting line and sets no text, icons or listeners.
            nodeType = NodeType.Branch;
            objectNormalBase.SetActive(false);
            objectBranchLine.SetActive(true);
            objectAwakeningBase.SetActive(false);
        }
        #endregion

        #region 覚醒ストーリー
        ///覚醒ストーリーベースオブジェクト
        [SerializeField]
        private GameObject objectAwakeningBase;

        [SerializeField]
        private GameObject objectKiramekiNeutral;
        [SerializeField]
        private Text textKiramekiStoryTitle;
        [SerializeField]
        private Assets.Scripts.Application.UI.UIButton buttonKiramekiPlay;

        [SerializeField]
        private GameObject objectKiramekiInvertLock;
        [SerializeField]
        private Text textKiramekiInvertLockLabel;

        [SerializeField]
        private Text textKiramekiCondition;

        [SerializeField]
        private GameObject objectKiramekiSecretIcon;
        [SerializeField]
        private GameObject objectKiramekiStoryIcon;
        [SerializeField]
        private GameObject objectKiramekiMovieIcon;
        [SerializeField]
        private GameObject objectKiramekiARIcon;

        [SerializeField]
        private GameObject objectKiramekiNewBadge;

        [SerializeField]
        private GameObject objectTokimekiNeutral;
        [SerializeField]
        private Text textTokimekiStoryTitle;
        [SerializeField]
        private Assets.Scripts.Application.UI.UIButton buttonTokimekiPlay;

        [SerializeField]
        private GameObject objectTokimekiInvertLock;
        [SerializeField]
        private Text textTokimekiInvertLockLabel;

        [SerializeField]
        private Text textTokimekiCondition;

        [SerializeField]
        private GameObject objectTokimekiSecretIcon;
        [SerializeField]
        private GameObject objectTokimekiStoryIcon;
        [SerializeField]
        private GameObject objectTokimekiMovieIcon;
        [SerializeField]
        private GameObject objectTokimekiARIcon;

        [SerializeField]
        private GameObject objectTokimekiNewBadge;

        /// <summary>
        /// キラメクストーリー設定
        /// </summary>
        /// <param name="kiramekiCondition">再生条件</param>
        /// <param name="kiramekiTitle">ストーリー名</param>
        /// <param name="kiramekiIsLock">ロック状態</param>
        /// <param name="kiramekiButtonAction">キラメクストーリー再生ボタンイベント</param>
        /// <param name="tokimekiCondition">再生条件</param>
        /// <param name="tokimekiTitle">ストーリー名</param>
        /// <param name="tokimekiIsLock">ロック状態</param>
        /// <param name="tokimekiButtonAction">トキメクストーリー再生ボタンイベント</param>
        public void SetupAwakening(string kiramekiCondition, string kiramekiTitle, MasterUtil.StoryMediaType kiramekiMediaType, bool kiramekiIsLock, bool kiramekiIsNew, UnityAction<Assets.Scripts.Application.Transision.TransisionAnimationController> kiramekiButtonAction,
            string tokimekiCondition, string tokimekiTitle, MasterUtil.StoryMediaType tokimekiMediaType, bool tokimekiIsLock, bool tokimekiIsNew, UnityAction<Assets.Scripts.Application.Transision.TransisionAnimationController> tokimekiButtonAction)
        {
            // An awakening node shows the Kirameki and Tokimeki halves together, each configured
            // independently from its own six parameters.
            nodeType = NodeType.Awakening;
            objectNormalBase.SetActive(false);
            objectBranchLine.SetActive(false);
            objectAwakeningBase.SetActive(true);

            #region キラメクノード
            // The Kirameki half repeats SetupNormal's lock, title, badge and listener logic with
            // its own objects.
            objectKiramekiNeutral.SetActive(!kiramekiIsLock);
            objectKiramekiInvertLock.SetActive(kiramekiIsLock);

            textKiramekiCondition.text = kiramekiCondition;

            if (!kiramekiIsLock)
            {
                textKiramekiStoryTitle.text = kiramekiTitle;
                objectKiramekiNewBadge.SetActive(kiramekiIsNew);

                // This click passes transitionAnimationControllerKiramekiStory, not the
                // normal-story controller.
                buttonKiramekiPlay.onClick.AddListener(() =>
                {
                    kiramekiButtonAction.Invoke(transitionAnimationControllerKiramekiStory);
                });
            }
            else
            {
                textKiramekiInvertLockLabel.text = kiramekiTitle;
                objectKiramekiNewBadge.SetActive(false);
            }

            // Icon choice follows the same one-of-three rule as SetupNormal.
            objectKiramekiStoryIcon.SetActive(kiramekiMediaType == MasterUtil.StoryMediaType.Story);
            objectKiramekiMovieIcon.SetActive(kiramekiMediaType == MasterUtil.StoryMediaType.Movie);
            objectKiramekiARIcon.SetActive(kiramekiMediaType == MasterUtil.StoryMediaType.AR);
            #endregion

            #region トキメクノード
            // The Tokimeki half follows the same logic with its own objects and parameters.
            objectTokimekiNeutral.SetActive(!tokimekiIsLock);
            objectTokimekiInvertLock.SetActive(tokimekiIsLock);

            textTokimekiCondition.text = tokimekiCondition;

            if (!tokimekiIsLock)
            {
                textTokimekiStoryTitle.text = tokimekiTitle;
                objectTokimekiNewBadge.SetActive(tokimekiIsNew);

                // This click passes transitionAnimationControllerTokimekiStory.
                buttonTokimekiPlay.onClick.AddListener(() =>
                {
                    tokimekiButtonAction.Invoke(transitionAnimationControllerTokimekiStory);
                });
            }
            else
            {
                textTokimekiInvertLockLabel.text = tokimekiTitle;
                objectTokimekiNewBadge.SetActive(false);
            }

            // Tokimeki icons follow the same one-of-three rule.
            objectTokimekiStoryIcon.SetActive(tokimekiMediaType == MasterUtil.StoryMediaType.Story);
            objectTokimekiMovieIcon.SetActive(tokimekiMediaType == MasterUtil.StoryMediaType.Movie);
            objectTokimekiARIcon.SetActive(tokimekiMediaType == MasterUtil.StoryMediaType.AR);

            #endregion
        }
        #endregion

        /// <summary>
        /// All three controllers get the same move and scale targets, whichever layout the node
        /// uses.
        /// </summary>
        public void SetupTransitionAnimation(GameObject moveTarget, GameObject scaleTarget)
        {
            transitionAnimationControllerNormalStory.Awake(moveTarget, scaleTarget);
            transitionAnimationControllerKiramekiStory.Awake(moveTarget, scaleTarget);
            transitionAnimationControllerTokimekiStory.Awake(moveTarget, scaleTarget);
        }

        [SerializeField]
        private Assets.Scripts.Application.Transision.TransisionAnimationController transitionAnimationControllerNormalStory;
        [SerializeField]
        private Assets.Scripts.Application.Transision.TransisionAnimationController transitionAnimationControllerKiramekiStory;
        [SerializeField]
        private Assets.Scripts.Application.Transision.TransisionAnimationController transitionAnimationControllerTokimekiStory;

        /// <summary>
        /// ノードに応じた高さ取得
        /// </summary>
        public float GetNodeHeight()
        {
            // Stays 0 for NodeType.None, the value before any setup.
            float height = 0;
            switch (nodeType)
            {
                case NodeType.Normal:
                    {
                        // Height is the base's sizeDelta.y, which equals its on-screen height only
                        // when its anchors do not stretch vertically. Example: fixed anchors and
                        // sizeDelta (600, 120) give 120.
                        var transform = objectNormalBase.transform as RectTransform;
                        height = transform.sizeDelta.y;
                    }
                    break;
                case NodeType.Branch:
                    {
                        var transform = objectBranchLine.transform as RectTransform;
                        height = transform.sizeDelta.y;
                    }
                    break;
                case NodeType.Awakening:
                    {
                        var transform = objectAwakeningBase.transform as RectTransform;
                        height = transform.sizeDelta.y;
                    }
                    break;
            }
            return height;
        }
        #region EventCola
        /// <summary>
        /// Play-button transforms are exposed so callers can locate each button.
        /// </summary>
        public Transform GetTransformNormalButton()
        {
            return buttonPlay.transform;
        }

        public Transform GetTransformKiramekiButton()
        {
            return buttonKiramekiPlay.transform;
        }

        public Transform GetTransformTokimekiButton()
        {
            return buttonTokimekiPlay.transform;
        }
        #endregion

        [SerializeField]
        private GameObject objectNormalNodeVerticalLine;

        /// <summary>
        /// Shows or hides a normal node's vertical connector line, separately from the Setup
        /// methods.
        /// </summary>
        public void EnableNormalNodeVerticalLine(bool isEnable)
        {
            objectNormalNodeVerticalLine.SetActive(isEnable);
        }
    }

}
