using System.Collections;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Awakening
{
    /// <summary>
    /// The awakening result (sequence "awakening", Scene.GameAwakening), reached from the member
    /// screen once a card has awakened: the awakened card with its new stars, its max level before
    /// and after, its score and how much it rose, and the bonus skill slot the awakening opened.
    /// Closing goes back to the member screen.
    /// </summary>
    public class AwakeningSceneManager : ManagerBase
    {
        /// <summary>
        /// What the member screen hands to the result.
        /// </summary>
        public class AwakeningParame
        {
            public Dorvatro.Card card;
            public CardAwakening cardAwakening;
            public long maxLevelBefore;
            public long maxLevelAfter;
            public long score;
            public long scorePlus;
            public bool isAddBonusSkill;
            public int addBonusSkillSlotNo;
        }

        private static AwakeningSceneManager instance;

        public static AwakeningSceneManager Instance { get { return instance; } }

        [SerializeField] private AwakeningCardController cardController;
        [SerializeField] private Text maxLevelBeforeText;
        [SerializeField] private Text maxLevelAfterText;
        [SerializeField] private Text scoreText;
        [SerializeField] private Text scorePlusText;
        [SerializeField] private GameObject bonusSkillObject;
        [SerializeField] private Text bonusSkillSlotText;
        [SerializeField] private UIButton closeButton;

        private AwakeningParame param;
        private MenuResourceManager.TextureResource cardTexture;

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            instance = null;
        }

        public void InitializeScene(AwakeningParame arg)
        {
            param = arg;
            IsDone = false;
        }

        /// <summary>
        /// The awakened card's picture, in the form the awakening gave it.
        /// </summary>
        public override IEnumerator LoadResource()
        {
            if (param == null || param.card == null)
            {
                yield break;
            }
            cardTexture = new MenuResourceManager.TextureResource();
            cardTexture.FileName = MasterUtil.GetCardFileName(CardSize.M, param.card);
            cardTexture.AssetBundleName = cardTexture.FileName;
            yield return SingletonBehaviour<MenuResourceManager>.Instance.LoadRequestTextureResource(cardTexture);
        }

        public override void StartScene(Base scene)
        {
            base.StartScene(scene);

            if (param != null && param.card != null)
            {
                cardController.SetCard(cardTexture != null ? cardTexture.Texture : null, MasterUtil.GetCardMaster(param.card).rarity, param.cardAwakening);
                maxLevelBeforeText.text = param.maxLevelBefore.ToString();
                maxLevelAfterText.text = param.maxLevelAfter.ToString();
                scoreText.text = param.score.ToString("#,0");
                scorePlusText.text = string.Format("+{0:#,0}", param.scorePlus);
                bonusSkillObject.SetActive(param.isAddBonusSkill);
                bonusSkillSlotText.text = param.addBonusSkillSlotNo.ToString();
            }

            closeButton.onClick.AddListener(() => IsDone = true);
            BackKeyEvent.AsInterface().RedirectTo(closeButton);
        }

        public override IEnumerator EndScene()
        {
            if (cardTexture != null)
            {
                SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(cardTexture);
                cardTexture = null;
            }
            yield return base.EndScene();
        }
    }
}
