/*
 * Fills one scroll-list node that shows a card's name, rarity stars, owned state and the list of
 * its voice lines. Each time the node is given new data, its previous thumbnail and voice-line
 * instances are destroyed and rebuilt from the card master and the MemberCardData. Every voice
 * line gets a click action that plays the card's voice when opened, or a system sound effect when
 * locked. The same cleanup runs when the component is destroyed, so instantiated children and the
 * thumbnail are released both on reuse and on teardown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Util;
using Assets.Scripts.Application.Menu.Album.DB;

namespace Assets.Scripts.Application.Menu.Album
{
    /// <summary>
    /// カード紹介時に表示される会話を定義したスクロールリストのノードコンポーネント
    /// </summary>
    public class CollectsVoiceListNodeController : ScrollListNode
    {
        [SerializeField] GameObject objectBase;
        [SerializeField] GameObject objectThumbnailIconBase;
        [SerializeField] GameObject objectVoiceListGroup;
        [SerializeField] Text textCardName;
        [SerializeField] Text textCollectNum;
        [SerializeField] GameObject objectSRarity1;
        [SerializeField] Image imageSRarity1;
        [SerializeField] GameObject objectSRarity2;
        [SerializeField] Image imageSRarity2;
        [SerializeField] GameObject objectSRarity3;
        [SerializeField] Image imageSRarity3;
        [SerializeField] GameObject objectSRarity4;
        [SerializeField] Image imageSRarity4;
        [SerializeField] GameObject objectSRarity5;
        [SerializeField] Image imageSRarity5;
        [SerializeField] GameObject objectNewBadge;
        [SerializeField] GameObject objectInvert;
        [SerializeField] GameObject prefabSkillVoiceListNode;

        /// <summary>
        /// このノードに割り当てられたデータ
        /// </summary>
        AlbumDBMember.MemberCardData nodeData;

        /// <summary>
        /// サムネイルカードスクリプト
        /// </summary>
        CardThumbnailBaseController cardThumbnail;

        /// <summary>
        /// 会話ノードに表示するデータ
        /// </summary>
        List<DispVoiceData> voiceList = new List<DispVoiceData>();
        /// <summary>
        /// Pairs one voice-line record with the instantiated row object and its controller, so all
        /// three can be torn down together.
        /// </summary>
        class DispVoiceData
        {
            public AlbumDBMember.MemberCardVoiceData data;
            public GameObject instance;
            public SkillVoiceListNodeController controller;
        }

        public void Enable(bool isEnable)
        {
            objectBase.SetActive(isEnable);
        }

        private void OnDestroy()
        {
            // Releases the thumbnail and destroys the row instances this node created, which the
            // node owns.
            ClearThumbnailAndVoiceData();
        }

        /// <summary>
        /// Expects data to be a MemberCardData. Any other object leads to a null nodeData, and
        /// accessing masterCardID would then throw.
        /// </summary>
        protected override void UpdateNodeInner(object data)
        {
            var cardData = data as AlbumDBMember.MemberCardData;

            //初期化
            if (null != nodeData)
            {
                ClearThumbnailAndVoiceData();
            }
            nodeData = cardData;

            var m = MasterUtil.GetCardMaster(nodeData.masterCardID);

            //カード名
            textCardName.text = m.name;
            //開放済み数
            textCollectNum.text = ParameterTextUtil.Fraction(nodeData.cardVoiceList.Sum(d => d.isOpen ? 1 : 0), nodeData.cardVoiceList.Count);
            //NEW演出
            objectNewBadge.SetActive(false);

            SetRarity(m.rarity, CardAwakening.None);

            // The invert overlay is shown only for cards the player has not obtained.
            objectInvert.SetActive(!nodeData.isGet);

            //会話リスト
            foreach (var a in nodeData.cardVoiceList)
            {
                var dispVoice = new DispVoiceData();
                dispVoice.data = a;
                dispVoice.instance = Instantiate(prefabSkillVoiceListNode);
                dispVoice.controller = dispVoice.instance.GetComponent<SkillVoiceListNodeController>();
                // Passing false keeps the prefab's local layout instead of its world position when
                // it is parented into the group.
                dispVoice.instance.transform.SetParent(objectVoiceListGroup.transform, false);

                //開放済み
                string skillLabelKey = string.Empty;
                //Se
                var voicePlayID = 0;
                // Maps each voice type to its master label key and a voice index from 1 (skill) to
                // 6 (interlude voice 5). An unknown type leaves an empty key and a play ID of 0.
                switch (dispVoice.data.type)
                {
                    case CardInterludeVoiceFlag.Skill:
                        skillLabelKey = m.skill_voice;
                        voicePlayID = VoiceParse.GetCardVoiceIndex(m.id, 1);
                        break;
                    case CardInterludeVoiceFlag.Voice01:
                        skillLabelKey = m.interlude_voice_no1;
                        voicePlayID = VoiceParse.GetCardVoiceIndex(m.id, 2);
                        break;
                    case CardInterludeVoiceFlag.Voice02:
                        skillLabelKey = m.interlude_voice_no2;
                        voicePlayID = VoiceParse.GetCardVoiceIndex(m.id, 3);
                        break;
                    case CardInterludeVoiceFlag.Voice03:
                        skillLabelKey = m.interlude_voice_no3;
                        voicePlayID = VoiceParse.GetCardVoiceIndex(m.id, 4);
                        break;
                    case CardInterludeVoiceFlag.Voice04:
                        skillLabelKey = m.interlude_voice_no4;
                        voicePlayID = VoiceParse.GetCardVoiceIndex(m.id, 5);
                        break;
                    case CardInterludeVoiceFlag.Voice05:
                        skillLabelKey = m.interlude_voice_no5;
                        voicePlayID = VoiceParse.GetCardVoiceIndex(m.id, 6);
                        break;
                    default:
                        break;
                }
                dispVoice.controller.Enable(true);
                // The flag marks skill voices, and isOpen is passed in both of the last two
                // positions.
                dispVoice.controller.Setup(dispVoice.data.type == CardInterludeVoiceFlag.Skill, skillLabelKey, false, dispVoice.data.isOpen, dispVoice.data.isOpen);
                dispVoice.controller.SetOnClickButtonAction(() =>
                {
                    // isOpen is read at click time through the captured dispVoice, and voicePlayID
                    // is captured separately for each loop pass.
                    if (dispVoice.data.isOpen)
                    {
                        Sound.Instance.Play(new Sound.PlayInfoVoice(voicePlayID), false);
                    }
                    else
                    {
                        Sound.Instance.Play(new Sound.PlayInfoSystemSe(0, false), false);
                    }
                });

                voiceList.Add(dispVoice);
            }

            //サムネイルカードの生成
            cardThumbnail = AlbumUtil.CreateCardThumbnail(m.id, AlbumSceneManager.Instance);
            // Both branches parent the thumbnail identically under the icon base.
            if (nodeData.isGet)
            {
                cardThumbnail.transform.SetParent(objectThumbnailIconBase.transform, false);
            }
            else
            {
                cardThumbnail.transform.SetParent(objectThumbnailIconBase.transform, false);
            }

            //ボタン無し
            cardThumbnail.EnableButton(false);
        }

        /// <summary>
        /// Safe to call repeatedly, because the thumbnail reference is nulled and the list is
        /// emptied.
        /// </summary>
        private void ClearThumbnailAndVoiceData()
        {
            if (cardThumbnail != null)
            {
                cardThumbnail.Release();
                cardThumbnail = null;
            }

            foreach (var v in voiceList)
            {
                // Object.Destroy takes effect only at the end of the frame. Detaching and
                // deactivating the row first removes it from the layout group immediately.
                v.instance.transform.SetParent(null, false);
                v.instance.SetActive(false);
                Destroy(v.instance);
                v.instance = null;
                v.controller = null;
            }
            voiceList.Clear();
        }

        /// <summary>
        /// Shows one star object per rarity point, up to five. For example, rarity 3 activates
        /// stars 1 to 3 and hides 4 and 5. All five images get the same sprite, chosen by the
        /// awakening state, and a value outside the switch leaves the sprite null.
        /// </summary>
        private void SetRarity(long rarity, CardAwakening cardAwakening)
        {
            Sprite sprite = null;
            switch (cardAwakening)
            {
                case CardAwakening.None:
                    sprite = MenuResourceManager.Instance.GetSpriteFromCommonTexture("StarMini01");
                    break;
                case CardAwakening.Kirameki:
                    sprite = MenuResourceManager.Instance.GetSpriteFromCommonTexture("StarMini03");
                    break;
                case CardAwakening.Tokimeki:
                    sprite = MenuResourceManager.Instance.GetSpriteFromCommonTexture("StarMini02");
                    break;
                default:
                    break;
            }
            objectSRarity1.SetActive(rarity >= 1);
            objectSRarity2.SetActive(rarity >= 2);
            objectSRarity3.SetActive(rarity >= 3);
            objectSRarity4.SetActive(rarity >= 4);
            objectSRarity5.SetActive(rarity >= 5);
            imageSRarity1.sprite = sprite;
            imageSRarity2.sprite = sprite;
            imageSRarity3.sprite = sprite;
            imageSRarity4.sprite = sprite;
            imageSRarity5.sprite = sprite;
        }
    }
}
