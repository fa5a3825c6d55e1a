/*
 * Fills a birthday-eve screen for one member and sequence. It shows the member's name, the
 * festival's open month and day, the name of the card from the festival's reward, and one icon per
 * slot from the eve reward list. Initialize cleans up first, then looks up the masters in turn.
 * Any failed lookup calls onComplete and returns early, leaving later fields as they were. Icons
 * are created from the prefab into each slot, and their subscriptions collect in
 * compositeDisposable, which Cleanup clears while hiding every slot. On success it starts a fixed
 * BGM, sets the scene controller's IsDontStopBGMOnEnd and calls onComplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Adventure.UI
{
    using Cri;
    using DesignPattern;
    using Menu.Common;
    using Menu.Icon;
    using Menu.Icon.Contents;
    using Menu.LiveLesson.Base;
    using Menu.LiveLesson.DialogWindow.RewardsTop;

    public class BirthEveController : PrefabContainerBase, IBirthdayController
    {
        [SerializeField]
        private List<Text> memberNameTexts;

        [SerializeField]
        private Text cardNameText;

        [SerializeField]
        private Text birthMonthText;

        [SerializeField]
        private Text birthDayText;

        [SerializeField]
        private ItemIconNodeController itemIconNodePrefab;

        [SerializeField]
        private List<RewardIconPlace> rewardIconPlaces = new List<RewardIconPlace>();

        public List<Text> MemberNameTexts
        {
            get { return this.memberNameTexts; }
        }

        public Text CardNameText
        {
            get { return this.cardNameText; }
        }

        public Text BirthMonthText
        {
            get { return this.birthMonthText; }
        }

        public Text BirthDayText
        {
            get { return this.birthDayText; }
        }

        public ItemIconNodeController ItemIconNodePrefab
        {
            get { return this.itemIconNodePrefab; }
        }

        public List<RewardIconPlace> RewardIconPlaces
        {
            get { return this.rewardIconPlaces; }
        }

        /// <summary>
        /// Holds the subscriptions that SetContents makes for the icons. Cleanup clears it, so a
        /// repeated Initialize does not keep the old ones.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        /// <summary>
        /// The one prefab this container instantiates from in Initialize.
        /// </summary>
        protected override IEnumerable<GameObject> Prefabs
        {
            get
            {
                yield return this.ItemIconNodePrefab.gameObject;
            }
        }

        public void Initialize(long memberId, int sequenceId, Action onComplete)
        {
            // Removes the icons and subscriptions from an earlier call before new ones are made.
            this.Cleanup();

            string memberName = GetMemberName(memberId);
            // The name is written before any master check, so it shows even when later lookups
            // fail.
            foreach (Text text in this.MemberNameTexts)
            {
                if (text)
                {
                    text.text = memberName;
                }
            }

            Quanonia.BirthFestival birthFestival = MasterUtil.GetBirthFestival(memberId, sequenceId);
            if (birthFestival == null)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            DateTime open_date;
            // If the open date cannot be parsed, setup ends here. Cleanup does not reset the date
            // and card texts, so they keep earlier values.
            if (DateTime.TryParse(birthFestival.open_date, out open_date) == false)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            // "{0,2}" right-aligns the value to width 2 with a space, so month 3 shows as " 3" and
            // 12 as "12".
            this.BirthMonthText.text = string.Format("{0,2}", open_date.Month);
            this.BirthDayText.text = string.Format("{0,2}", open_date.Day);

            Quanonia.Reward rewardMaster = MasterUtil.GetRewardFromId(birthFestival.reward_id);
            if (rewardMaster == null)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }
            Quanonia.Card cardMaster = MasterUtil.GetCardMasterFromReward(rewardMaster);
            if (cardMaster == null)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }
            this.CardNameText.text = cardMaster.name;

            var rewards = MasterUtil.GetRewardsFromId(birthFestival.eve_reward_id);
            // Pairs each slot with its index, so the n-th slot shows the n-th eve reward.
            foreach (var t in this.RewardIconPlaces.Select((item, index) => new { item, index }))
            {
                IContents contents = null;

                Quanonia.Reward masterReward = null;
                // With 3 slots and 2 rewards, slot index 2 gets no reward and is hidden below.
                if (t.index < rewards.Count())
                {
                    masterReward = rewards.Skip(t.index).First();
                }
                if (masterReward != null)
                {
                    contents = RewardIconController.CreateContents(masterReward);
                }

                // A slot is shown only when a reward exists and contents could be created for it.
                t.item.SetActive(contents != null);

                if (contents == null)
                {
                    continue;
                }

                string name = string.Empty;
                // Only contents that implement IName supply a label; any other contents show an
                // empty name.
                if (contents is IName)
                {
                    name = (contents as IName).Name;
                }
                t.item.Name.text = name;

                // 報酬アイコンの生成
                ItemIconNodeController reward_slot_icon = this.CreateInstance<ItemIconNodeController>(this.ItemIconNodePrefab.gameObject, t.item.Place);
                // If instantiation fails, the slot stays active with its name but has no icon.
                if (reward_slot_icon == null)
                {
                    continue;
                }
                // The icon is shown, while the item count and the extra label are hidden.
                reward_slot_icon.EnableItemIcon(true);
                reward_slot_icon.EnableItemNum(false);
                reward_slot_icon.EnableLabelExtra(false);
                RewardsSlotController.SetContents(reward_slot_icon, contents, this.compositeDisposable);
            }

            // BGM starts only on full success. The scene controller's IsDontStopBGMOnEnd flag is
            // set after it.
            Singleton<Sound>.Instance.PlayBGM(56);
            SceneManager.Instance.Controller.IsDontStopBGMOnEnd = true;

            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Disposes the icon subscriptions, hides every slot and empties its name, then runs the
        /// base cleanup.
        /// </summary>
        public override void Cleanup()
        {
            this.compositeDisposable.Clear();

            foreach(var item in this.RewardIconPlaces)
            {
                item.SetActive(false);
            }

            base.Cleanup();
        }

        private static string GetMemberName(long memberId)
        {
            // The ID is zero-padded to 3 digits, so memberId 7 gives "Label_CharacterName_007". A
            // null result becomes an empty string.
            return I2.Loc.ScriptLocalization.Get(string.Format("Label_CharacterName_{0:D3}", memberId)) ?? string.Empty;
        }

        /// <summary>
        /// One inspector slot: the icon parent, the name label and the flash object, toggled
        /// together.
        /// </summary>
        [Serializable]
        public class RewardIconPlace
        {
            [SerializeField]
            private RectTransform place;
            public RectTransform Place { get { return place; } }

            [SerializeField]
            private Text name;
            public Text Name { get { return name; } }

            [SerializeField]
            private GameObject flash;
            public GameObject Flash { get { return flash; } }

            public void SetActive(bool isActive)
            {
                if (Place)
                {
                    Place.gameObject.SetActive(isActive);
                }

                if (Name)
                {
                    Name.gameObject.SetActive(isActive);
                    // Clears the label on hide, so a hidden slot keeps no old reward name.
                    if(!isActive)
                    {
                        Name.text = string.Empty;
                    }
                }

                if (Flash)
                {
                    Flash.SetActive(isActive);
                }
            }
        }
    }
}
