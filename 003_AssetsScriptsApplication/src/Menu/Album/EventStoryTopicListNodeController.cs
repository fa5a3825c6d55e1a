/*
 * Drives one row of the album's event story list, which a caller fills through one of three setup
 * methods: a single story with one play button and a prologue or epilogue label, a pair of stories
 * with two play buttons where the second can be locked, or a locked row showing only a title and
 * its unlock condition. Each setup method switches the neutral and lock panels and the button
 * objects itself, so the row's layout follows whichever was called. Click handlers come from the
 * caller, and the three getters hand back each button's transition animation controller so the
 * caller can animate the pressed button.
 */
namespace Assets.Scripts.Application.Menu.Album
{
    using UnityEngine;
    using UnityEngine.UI;
    using Transition = Assets.Scripts.Application.Transision.TransisionAnimationController;

    public class EventStoryTopicListNodeController : ControllerBase
    {
        [SerializeField]
        private GameObject objectBase;
        [SerializeField]
        private GameObject objectNeutral;
        [SerializeField]
        private Text textTitleNeutral;
        [SerializeField]
        private GameObject objectLabelOtherTitle;
        [SerializeField]
        private Text textLabelOtherTitle;
        [SerializeField]
        private GameObject objectButtonPlay01;
        [SerializeField]
        private UI.UIButton buttonPlay01;
        [SerializeField]
        private GameObject objectNewBadgePlay01;
        [SerializeField]
        private Transition transitionAnimationControllerPlay01;
        [SerializeField]
        private GameObject objectButtonPlay02;
        [SerializeField]
        private UI.UIButton buttonPlay02;
        [SerializeField]
        private GameObject objectNewBadgePlay02;
        [SerializeField]
        private GameObject objectLockIconPlay02;
        [SerializeField]
        private Transition transitionAnimationControllerPlay02;
        [SerializeField]
        private GameObject objectButtonPlayOnly;
        [SerializeField]
        private UI.UIButton buttonPlayOnly;
        [SerializeField]
        private GameObject objectNewBadgePlayOnly;
        [SerializeField]
        private Transition transitionAnimationControllerPlayOnly;
        [SerializeField]
        private GameObject objectInvertLock;
        [SerializeField]
        private Text textTitleInvertLock;
        [SerializeField]
        private Text textOpenCondition;

        /// <summary>
        /// Shows or hides the whole row through its root object, whichever setup was applied.
        /// </summary>
        public void Enable(bool isEnable)
        {
            objectBase.SetActive(isEnable);
        }

        public void SetupSingleStory(string title, UnityEngine.Events.UnityAction action, bool isPrologue, bool isNewBadge)
        {
            objectNeutral.SetActive(true);
            objectInvertLock.SetActive(false);
            objectButtonPlay01.SetActive(false);
            objectButtonPlay02.SetActive(false);
            objectButtonPlayOnly.SetActive(true);

            textTitleNeutral.text = title;
            buttonPlayOnly.onClick.AddListener(action);
            // The chosen key is a localization term; the implicit conversion to I2's
            // LocalizedString below turns it into text in the current language instead of showing
            // the key itself.
            string label = isPrologue? "Album/LableTextPrologue": "Album/LabelTextEpilogue";
            objectLabelOtherTitle.SetActive(true);
            textLabelOtherTitle.text = (I2.Loc.LocalizedString)label;
            objectNewBadgePlayOnly.SetActive(isNewBadge);
        }

        public void SetupTwinStory(string title, UnityEngine.Events.UnityAction actionBefore, UnityEngine.Events.UnityAction actionAfter, bool isLockAfter, bool isNewBadgeBefore, bool isNewBadgeAfter)
        {
            objectNeutral.SetActive(true);
            objectInvertLock.SetActive(false);
            objectButtonPlay01.SetActive(true);
            objectButtonPlay02.SetActive(true);
            objectButtonPlayOnly.SetActive(false);
            
            textTitleNeutral.text = title;
            buttonPlay01.onClick.AddListener(actionBefore);
            objectNewBadgePlay01.SetActive(isNewBadgeBefore);
            buttonPlay02.onClick.AddListener(actionAfter);
            objectNewBadgePlay02.SetActive(isNewBadgeAfter);
            objectLockIconPlay02.SetActive(isLockAfter);
            // Disabling the button component keeps a locked second story from being played even
            // though its listener was added above; for example, isLockAfter true shows the lock
            // icon and leaves the button inert.
            buttonPlay02.enabled = ! isLockAfter;
        }

        public void SetupLock(string title, string openCondtion)
        {
            // Only the neutral and lock panels are swapped here; no listeners or badges are set
            // for a locked row.
            objectNeutral.SetActive(false);
            objectInvertLock.SetActive(true);
            textTitleInvertLock.text = title;
            textOpenCondition.text = openCondtion;
        }

        /// <summary>
        /// The getters return the controllers as assigned in the inspector, so the caller picks the
        /// one matching the button that a setup method made visible.
        /// </summary>
        public Transition GetTransitionAnimationControllerButton01()
        {
            return transitionAnimationControllerPlay01;
        }

        public Transition GetTransitionAnimationControllerButton02()
        {
            return transitionAnimationControllerPlay02;
        }

        public Transition GetTransitionAnimationControllerButtonOnly()
        {
            return transitionAnimationControllerPlayOnly;
        }

    }
}
