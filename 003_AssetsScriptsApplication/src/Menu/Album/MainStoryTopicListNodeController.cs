/*
 * Holds Inspector-assigned references for one main-story entry in the album list: a locked layout
 * and a neutral layout, each with stage number and title texts, markers for new or locked
 * before/after stories, and a play button plus transition controller for each story side. Its only
 * logic is two getters that expose those transition controllers.
 */
using UnityEngine;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Transision;
using UnityEngine.UI;



namespace Assets.Scripts.Application.Menu.Album
{
    public class MainStoryTopicListNodeController : ControllerBase 
    {
        [SerializeField]
        public GameObject itemLock;
        [SerializeField]
        public Text textLockStageNo;
        [SerializeField]
        public Text textLockStageTitle;

        [SerializeField]
        public GameObject itemNeutral;
        [SerializeField]
        public Text textStageNo;
        [SerializeField]
        public Text textStageTitle;

        [SerializeField]
        public GameObject itemBeforeNew;
        [SerializeField]
        public GameObject itemAfterNew;
        [SerializeField]
        public GameObject itemAfterLock;

        [SerializeField]
        public UIButton buttonPlayBeforeStory;
        [SerializeField]
        public TransisionAnimationController transitionPlayBeforeStory;

        [SerializeField]
        public UIButton buttonPlayAfterStory;
        [SerializeField]
        public TransisionAnimationController transitionPlayAfterStory;


        /// <summary>
        /// Returns the serialized reference unchanged; nothing is looked up or created here, so an
        /// unwired field yields nothing usable.
        /// </summary>
        public TransisionAnimationController GetTransitionControllerBeforeStory()
        {
            return transitionPlayBeforeStory;
        }

        public TransisionAnimationController GetTransitionControllerAfterStory()
        {
            return transitionPlayAfterStory;
        }
    }
}
