/*
 * Shows the birthday festival card for a member and sequence. It looks up the festival, reward and
 * card masters in turn and writes the card name to every label. It shows one of two group roots by
 * the member's group_id, activates itself and starts a coroutine. The coroutine loads the card
 * texture, sets up the card group and then calls onComplete. A failed lookup calls onComplete at
 * once. Cleanup stops the coroutine and unloads the texture; it runs at the start of Initialize
 * and in OnDisable, so disabling mid-load stops the load before onComplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Adventure.UI
{
    using DesignPattern;
    using Menu;
    using Menu.GachaResult;
    using Menu.LiveLesson.Base;

    using UnityEngine;

    public class BirthFestivalController : MonoBehaviour, IBirthdayController
    {
        [SerializeField]
        private GachaResultCardGroup cardGroup;

        [SerializeField]
        private GameObject kanjiTalretiaRoot;

        [SerializeField]
        private GameObject hiraganaTalretiaRoot;

        [SerializeField]
        private List<Text> cardNameTexts = new List<Text>();

        public List<Text> CardNameTexts
        {
            get { return this.cardNameTexts; }
        }

        public GachaResultCardGroup CardGroup
        {
            get { return this.cardGroup; }
        }

        public GameObject KanjiTalretiaRoot
        {
            get { return kanjiTalretiaRoot; }
        }

        public GameObject HiraganaTalretiaRoot
        {
            get { return hiraganaTalretiaRoot; }
        }

        /// <summary>
        /// The resource requested by the current load, kept so that Cleanup can unload it.
        /// </summary>
        private MenuResourceManager.TextureResource TextureResource
        {
            get;
            set;
        }

        private Coroutine LoadCoroutine
        {
            get;
            set;
        }

        public void Initialize(long memberId, int sequenceId, System.Action onComplete)
        {
            this.Cleanup();

            var birthFestivalMaster = MasterUtil.GetBirthFestival(memberId, sequenceId);
            if (birthFestivalMaster == null)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            var rewardMaster = MasterUtil.GetRewardFromId(birthFestivalMaster.reward_id);
            if (rewardMaster == null)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            var cardMaster = MasterUtil.GetCardMasterFromReward(rewardMaster);
            if (cardMaster == null)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            foreach(var item in this.cardNameTexts)
            {
                if(item)
                {
                    item.text = cardMaster.name;
                }
            }

            var memberMaster = MasterUtil.GetMemberMaster(memberId);
            // If the member master is missing, both roots stay as they were.
            if(memberMaster != null)
            {
                if(this.KanjiTalretiaRoot)
                {
                    // group_id 1 shows the kanji root and 2 shows the hiragana root; any other
                    // value hides both.
                    this.KanjiTalretiaRoot.SetActive(memberMaster.group_id == 1);
                }

                if(this.HiraganaTalretiaRoot)
                {
                    this.HiraganaTalretiaRoot.SetActive(memberMaster.group_id == 2);
                }
            }

            // The object must be active before StartCoroutine, because Unity cannot start a
            // coroutine on an inactive GameObject.
            this.gameObject.SetActive(true);

            this.LoadCoroutine = StartCoroutine(TextureLoadCoroutine(cardMaster, onComplete));
        }

        private void Cleanup()
        {
            if (this.LoadCoroutine != null)
            {
                StopCoroutine(this.LoadCoroutine);
                this.LoadCoroutine = null;
            }

            if (this.TextureResource != null)
            {
                // Unloads through the manager that loaded it, then drops the reference so a second
                // Cleanup does nothing.
                SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(this.TextureResource);
                this.TextureResource = null;
            }
        }

        void OnDisable()
        {
            Cleanup();
        }

        IEnumerator TextureLoadCoroutine(Quanonia.Card card, System.Action onComplete)
        {
            // Medium-size card file at the default resource index; the same name serves as both
            // file and asset bundle name.
            var fileName = MasterUtil.GetCardFileName(CardSize.M, card, CardResourceIndex.Defalut);
            this.TextureResource = new MenuResourceManager.TextureResource()
            {
                FileName = fileName,
                AssetBundleName = fileName,
                CacheLevel = 150994946,
                Option = Assets.Scripts.Application.AsyncLoading.AsyncLoadingManager.Option.Async
            };

            // Waits for the manager's load request to finish before Texture is read below.
            yield return SingletonBehaviour<MenuResourceManager>.Instance.LoadRequestTextureResource(this.TextureResource);

            this.CardGroup.Setup(card, this.TextureResource.Texture);

            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
