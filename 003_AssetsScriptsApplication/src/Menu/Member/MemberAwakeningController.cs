/*
 * Lists the player's cards that can be awakened, marks which of them meet every requirement right
 * now, and keeps scroll and selection state between visits. OnInitailize loads the saved sort
 * settings for this scene and wires re-sorting. OnSetActive builds unitCardList, sorts it and
 * gives the card list its callbacks, restoring the earlier scroll position from
 * MySceneModel.AwakingData when one was saved. Each thumbnail's selectability comes from
 * CheckAwaking, and a tap stores the card id and switches to the AwakeningExec state.
 * OnSetDeactive writes the scroll position and selected id back into AwakingData.
 */
namespace Assets.Scripts.Application.Menu.Member
{
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.Dialog;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Menu.Common;
    using Assets.Scripts.Application.Menu.Icon;
    using Assets.Scripts.Application.Menu.Member.Common;
    using Assets.Scripts.Application.Service;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class MemberAwakeningController : MemberControllerBase
    {
        [SerializeField]
        private CardScrollListController listWindow;
        [SerializeField]
        private CardListButtonController cardlistButtonContller;
        /// <summary>
        /// Candidate cards built in OnSetActive; the sort callbacks re-sort this list, so they rely
        /// on OnSetActive having filled it.
        /// </summary>
        private List<Dorvatro.Card> unitCardList;
        /// <summary>
        /// Id of the last tapped card, copied into AwakingData on deactivation; it is 0 until a
        /// card is tapped.
        /// </summary>
        private long selectCardId;

        /// <summary>
        /// Checks in order: a master card with type 0 exists, the card level is at least its
        /// initial max level, an awakening recipe is found, stored item quantities cover all three
        /// materials, and every story of the card with a choice and awakening type 1 is opened for
        /// this user card. The first failed check returns false. Example: the recipe needs 5 of
        /// material1 and the player holds 3, so the result is false.
        /// </summary>
        public static bool CheckAwaking(Dorvatro.Card userCard, Quanonia.Card masterCard)
        {
            if ((masterCard == null) || (masterCard.type != 0L))
            {
                return false;
            }
            Quanonia.CardMaxLevel firstOrDefault = MasterUtil.GetCardMaxLevel(userCard);
            if (userCard.level < firstOrDefault.init_max_lv)
            {
                return false;
            }
            Quanonia.AwakeningReceipe awakeningReceipe = MasterUtil.GetAwakeningReceipe(userCard, masterCard);
            if (awakeningReceipe == null)
            {
                return false;
            }
            // A material counts as met only if an item with that id is stored and its quantity
            // reaches the required amount; a missing item fails.
            Func<long, long, bool> func = delegate (long id, long quantity) {
                Dorvatro.Item item = UserService.StoredData.item.Find(d => d.item_id == id);
                if ((item == null) || (item.quantity < quantity))
                {
                    return false;
                }
                return true;
            };
            // Short-circuits, so later materials are not checked once one fails.
            if ((!func(awakeningReceipe.material1, awakeningReceipe.value1) || !func(awakeningReceipe.material2, awakeningReceipe.value2)) || !func(awakeningReceipe.material3, awakeningReceipe.value3))
            {
                return false;
            }
            // A card with no matching stories passes this last check.
            List<Quanonia.Story> list = (from d in MasterUtil.GetStoryListFromCardId(masterCard.id) where (d.has_choice == 1L) && (d.awakening_type == 1L) select d).ToList<Quanonia.Story>();
            foreach (Quanonia.Story story in list)
            {
                if (!StoryService.IsCardStoryChoiceOpenedCardId(story.id, userCard.id))
                {
                    return false;
                }
            }
            return true;
        }

        public void OnClickCardListThumbnail(CardThumbnailBaseController thumbnail)
        {
            Sound.Instance.Play(new Sound.PlayInfoSystemSe(0, false), false);
            this.selectCardId = thumbnail.UserCard.id;
            // The id is stored before the state change; OnSetDeactive copies it into AwakingData.
            MemberSceneManager.Instance.ChangeState(SceneState.AwakeningExec, false);
        }

        public override void OnSetActive()
        {
            // Keeps cards whose master type is 0, whose kirameki and tokimeki recipe ids are both
            // nonzero, and whose card property has awakening type 1.
            this.unitCardList = UserService.StoredData.card.FindAll(delegate (Dorvatro.Card c) {
                Quanonia.Card cardMaster = MasterUtil.GetCardMaster(c);
                if ((cardMaster.type != 0L) || (cardMaster.kirameki_awakening_receipe_id == 0L) || (cardMaster.tokimeki_awakening_receipe_id == 0L))
                {
                    return false;
                }
                if (MasterUtil.GetCardProperty(c).awakening_type != 1L)
                {
                    return false;
                }
                return true;
            });
            SortFilterButtonController.SortFilterData.SaveData saveData = this.cardlistButtonContller.SettingData.savedata;
            List<Dorvatro.Card> sortedList = SortFilterDialog.SortList(this.unitCardList, saveData.order, saveData.setting);
            this.listWindow.OnSetThumbnailIconPartsCallBack = new Action<ThumbnailIconController>(this.OnSetThumbnailIconParts);
            this.listWindow.OnSetCardThumbnailCallBack = new Action<CardThumbnailBaseController>(this.OnSetCardThumnbail);
            this.listWindow.OnClickCallBack = thumbnail => this.OnClickCardListThumbnail(thumbnail);
            this.listWindow.OnLongClickCallBack = thumbnail => MemberSceneManager.Instance.OpenCardDetail(thumbnail.UserCard, thumbnail.MasterCard);
            this.listWindow.SetSortType(saveData.setting.sortType);
            // Written by OnSetDeactive; when present, the list reopens at the saved scroll
            // position.
            RestoreData data = MySceneModel.AwakingData;
            if (data != null)
            {
                this.listWindow.Active(sortedList, data.AnchoredPosition);
            }
            else
            {
                this.listWindow.Active(sortedList);
            }
            base.OnSetActive();
            MemberSceneManager.Instance.CheckInterruptOpenNewStory();
        }

        public override void OnSetDeactive()
        {
            // Created the first time the screen is left and reused afterwards; its fields are
            // overwritten each time.
            if (MySceneModel.AwakingData == null)
            {
                MySceneModel.AwakingData = new RestoreData();
            }
            MySceneModel.AwakingData.AnchoredPosition = this.listWindow.Deacitve();
            MySceneModel.AwakingData.SelectCardId = this.selectCardId;
            // The exec state is always reset to Awakening when this screen is left.
            MySceneModel.AwakingData.AwakeiningExecState = AwakeningExecController.State.Awakening;
            base.OnSetDeactive();
        }

        protected override void OnInitailize()
        {
            string sceneName = MemberSceneManager.Instance.GetScene().GetSceneName();
            string description = SceneState.CardAwakening.ToString();
            // Loads the saved sort settings for this scene and state, defaulting to LabelLvOrder
            // with defaultSortOder false. The callback re-sorts unitCardList whenever the settings
            // change and pushes the result to the list.
            this.cardlistButtonContller.OnInitailize(this.cardlistButtonContller.Load(sceneName, description, new SortFilterDialog.SettingOption { defaultSortType = SortFilterDialog.SortType.LabelLvOrder, defaultSortOder = false }).savedata, delegate (SortFilterButtonController.SortFilterData.SaveData savedata) {
                List<Dorvatro.Card> list = SortFilterDialog.SortList(this.unitCardList, savedata.order, savedata.setting);
                this.listWindow.SetUnitList(list, savedata.setting.sortType);
            });
            this.listWindow.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
        }

        public void OnSetThumbnailIconParts(ThumbnailIconController thumbnail)
        {
        }

        private void OnSetCardThumnbail(CardThumbnailBaseController cardThumbnail)
        {
            // Cards that fail CheckAwaking stay in the list but cannot be selected.
            cardThumbnail.IconCondition.IsEnableSelect = CheckAwaking(cardThumbnail.UserCard, cardThumbnail.MasterCard);
        }

        /// <summary>
        /// Sorts with the current settings, then moves the cards that pass CheckAwaking to the
        /// front, keeping the sorted order within both groups. Example: sorted A, B, C with only C
        /// awakenable gives C, A, B.
        /// </summary>
        public void SortAwakening()
        {
            SortFilterButtonController.SortFilterData.SaveData saveData = this.cardlistButtonContller.SettingData.savedata;
            List<Dorvatro.Card> list = SortFilterDialog.SortList(this.unitCardList, saveData.order, saveData.setting);
            List<Dorvatro.Card> awakenableList = list.FindAll(card => CheckAwaking(card, MasterUtil.GetCardMaster(card)));
            if (awakenableList.Count > 0)
            {
                foreach (Dorvatro.Card card in awakenableList)
                {
                    list.Remove(card);
                }
                list.InsertRange(0, awakenableList);
            }
            this.listWindow.SetUnitList(list, saveData.setting.sortType);
        }

        /// <summary>
        /// Screen state held in MySceneModel between visits: scroll position, last tapped card and
        /// exec state.
        /// </summary>
        public class RestoreData
        {
            public Vector2 AnchoredPosition;
            public long SelectCardId;
            public AwakeningExecController.State AwakeiningExecState;
        }
    }
}
