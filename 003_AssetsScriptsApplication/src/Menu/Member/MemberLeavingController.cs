/*
 * Lets the player pick stored cards to let go of, shows the leaf and fragment those cards would
 * yield, and after a confirmation dialog sends the chosen ids to CardService.RequestPostSell.
 * Clicks can add cards only up to LimitSelect. Sorting comes from the sort/filter button
 * controller, whose callback re-sorts unitCardList into the scroll list. OnSetActive reloads the
 * cards from UserService, installs the thumbnail callbacks and restores the scroll position and
 * selection kept in MySceneModel.LeavingData, and OnSetDeactive writes them back. Each selection
 * change renumbers every visible thumbnail and refreshes the confirm button and yield counters.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.Member.Common;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.Member
{
    public class MemberLeavingController : MemberControllerBase
    {
        [SerializeField]
        CardScrollListController listWindow;
        [SerializeField]
        CardListButtonController cardlistButtonContller;
        [SerializeField]
        UINumberText numberLeaf;
        [SerializeField]
        UINumberText numberFragment;
        [SerializeField]
        private WindowCardRarityListController windowCardRarityListController;

        /// <summary>
        /// Unsorted card list read from UserService.StoredData; it is null until OnSetActive
        /// assigns it, and the sort callback re-sorts this list whenever the settings change.
        /// </summary>
        List<Dorvatro.Card> unitCardList = null;

        /// <summary>
        /// Selected cards in click order; a card's index here plus one is the number shown on its
        /// check badge, e.g. the third card clicked shows 3.
        /// </summary>
        List<CardInfo> SelectMaterialCardInfoList = new List<CardInfo>();
        /// <summary>
        /// Caps additions by click; once reached, unselected thumbnails become unselectable while
        /// the selected ones stay enabled so they can be removed.
        /// </summary>
        private const int LimitSelect = 10;

        /// <summary>
        /// Set when a long click opens card detail, so MakeStoredData keeps the selection even when
        /// the scene manager does not ask to save stored data; reset after the ids are saved.
        /// </summary>
        bool isCardDetail = false;

        /// <summary>
        /// Loads the saved sort/filter settings for this scene and the CardLeaving tag, defaulting
        /// to rarity-label order, and registers a callback that re-sorts unitCardList and hands it
        /// to the scroll list whenever those settings change.
        /// </summary>
        protected override void OnInitailize()
        {
            string sceneName = MemberSceneManager.Instance.GetScene().GetSceneName();
            string tag = SceneState.CardLeaving.ToString();
            cardlistButtonContller.OnInitailize(
                cardlistButtonContller.Load(sceneName, tag,
                new SortFilterDialog.SettingOption { defaultSortType = SortFilterDialog.SortType.LabelRarityOrder, defaultSortOder = true }).savedata,
                (SortFilterButtonController.SortFilterData.SaveData savedata) =>
                {
                    var sortList = Dialog.SortFilterDialog.SortList(unitCardList, savedata.order, savedata.setting);
                    listWindow.SetUnitList(sortList, savedata.setting.sortType);
                });
            listWindow.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
            cardlistButtonContller.InitializeConfirm(true, false);
            // The confirm button opens the check dialog rather than leaving at once;
            // RequestLeaving runs only from that dialog's yes button.
            cardlistButtonContller.Confrm.ButtonConfirm.onClick.AddListener(OnClickConfirmButton);
        }

        public override void OnSetActive()
        {
            // Re-read on each activation, so the list reflects the stored cards at that moment.
            unitCardList = UserService.StoredData.card;
            SortFilterButtonController.SortFilterData.SaveData savedata = cardlistButtonContller.SettingData.savedata;
            List<Dorvatro.Card> sortList = Dialog.SortFilterDialog.SortList(unitCardList, savedata.order, savedata.setting);

            // The callbacks are installed again on each activation; the list uses them when it
            // draws, clicks or long-clicks a thumbnail.
            listWindow.OnSetThumbnailIconPartsCallBack = OnSetThumbnailIconParts;
            listWindow.OnSetCardThumbnailCallBack = OnSetCardThumnbail;
            listWindow.OnClickCallBack = (thumbnail) => { OnClickCardThumnbail(thumbnail); };
            listWindow.OnLongClickCallBack = (thumbnail) =>
            {
                // Marks that this panel is being left for the detail view, so the selection
                // survives the following deactivation.
                isCardDetail = true;
                MemberSceneManager.Instance.OpenCardDetail(thumbnail.UserCard, thumbnail.MasterCard);
            };
            listWindow.SetSortType(savedata.setting.sortType);

            var restoreData = MySceneModel.LeavingData;
            // The selection is rebuilt from the saved ids, skipping ids whose card is gone from
            // stored data or that now fail IsSelectLeave; e.g. saved ids [5, 9] where card 9
            // became protected restore only card 5.
            SelectMaterialCardInfoList.Clear();
            if (restoreData != null)
            {
                // Reopens the list at the scroll position saved by MakeStoredData.
                listWindow.Active(sortList, restoreData.AnchoredPosition);
                foreach (var id in restoreData.LeavingIdList)
                {
                    var card = UserService.StoredData.card.Find(obj => obj.id == id);
                    if (card == null || !IsSelectLeave(card))
                    {
                        continue;
                    }
                    SelectMaterialCardInfoList.Add(new CardInfo(card));
                }
            }
            else
            {
                listWindow.Active(sortList);
            }

            // The confirm button is enabled only if the restored selection is non-empty.
            UpdateTraningButton(true);
            UpdateGettingGroup();

            base.OnSetActive();
        }

        public override void OnSetDeactive()
        {
            // Snapshots the scroll position and selection into the scene model before the base
            // hook and the hiding of the GameObject.
            MakeStoredData();
            base.OnSetDeactive();
        }

        /// <summary>
        /// Always records the scroll position returned by listWindow.Deacitve, but keeps the
        /// selected ids only when the scene manager asks to save stored data or card detail was
        /// opened; otherwise the id list stays empty, so the next activation restores the position
        /// with nothing selected.
        /// </summary>
        private void MakeStoredData()
        {
            if (MySceneModel.LeavingData == null)
            {
                MySceneModel.LeavingData = new RestoreData();
            }
            var data = MySceneModel.LeavingData;
            data.AnchoredPosition = listWindow.Deacitve();
            data.LeavingIdList.Clear();
            if (!MemberSceneManager.Instance.IsSaveStoredData && !isCardDetail)
            {
                return;
            }
            foreach (var info in SelectMaterialCardInfoList)
            {
                data.LeavingIdList.Add(info.UserCard.id);
            }
            isCardDetail = false;
        }

        /// <summary>
        /// A selected card gets its 1-based position as check number; a card is selectable when it
        /// passes IsSelectLeave and either fewer than LimitSelect cards are chosen or it is one of
        /// them. E.g. with ten selected, an unselected free card is disabled while the ten chosen
        /// stay enabled.
        /// </summary>
        private void OnSetCardThumnbail(CardThumbnailBaseController cardThumbnail)
        {
            for (int i = 0; i < SelectMaterialCardInfoList.Count; i++)
            {
                var info = SelectMaterialCardInfoList[i];
                if (info.UserCard.id == cardThumbnail.UserCard.id)
                {
                    cardThumbnail.IconCondition.IsCheckCountParts = true;
                    cardThumbnail.IconCondition.CheckCountNumber = i + 1;
                }
            }
            cardThumbnail.IconCondition.IsUnit = CardService.IsUnitEdit(cardThumbnail.UserCard.id);
            cardThumbnail.IconCondition.IsEnableSelect = IsSelectLeave(cardThumbnail.UserCard) && (SelectMaterialCardInfoList.Count < LimitSelect || cardThumbnail.IconCondition.IsCheckCountParts);
        }

        /// <summary>
        /// A card may be let go only when its protect value is zero and CardService.IsUnitEdit
        /// reports it is not in a unit being edited.
        /// </summary>
        private bool IsSelectLeave(Dorvatro.Card card)
        {
            if (card.protect != 0)
            {
                return false;
            }
            if (CardService.IsUnitEdit(card.id))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same numbering and selectable rule as OnSetCardThumnbail to the icon-style
        /// thumbnail, but resets the badge first and passes the selectable result to EnableBloking.
        /// </summary>
        public void OnSetThumbnailIconParts(ThumbnailIconController thumbnail)
        {
            bool isCheckCountParts = false;
            thumbnail.EnableCheckCountParts(false, 0);

            for (int i = 0; i < SelectMaterialCardInfoList.Count; i++)
            {
                var info = SelectMaterialCardInfoList[i];
                if (info.UserCard.id == thumbnail.UserCard.id)
                {
                    thumbnail.EnableCheckCountParts(true, i + 1);
                    isCheckCountParts = true;
                }
            }
            thumbnail.EnableEditing(CardService.IsUnitEdit(thumbnail.UserCard.id));
            thumbnail.EnableBloking(IsSelectLeave(thumbnail.UserCard) && (SelectMaterialCardInfoList.Count < LimitSelect || isCheckCountParts));
        }

        /// <summary>
        /// Cards failing IsSelectLeave are ignored, with no sound. A selected card is removed; an
        /// unselected one is added only while fewer than LimitSelect are chosen. At the limit the
        /// click still plays the cursor sound and refreshes the counters but changes nothing.
        /// </summary>
        public void OnClickCardThumnbail(CardThumbnailBaseController cardThumbnail)
        {
            if (IsSelectLeave(cardThumbnail.UserCard))
            {
                // Matched by card id; entries with a null UserCard are skipped.
                CardInfo info = SelectMaterialCardInfoList.Find((CardInfo info_) => info_.UserCard != null && info_.UserCard.id == cardThumbnail.UserCard.id);
                if (info != null)
                {
                    SelectMaterialCardInfoList.Remove(info);
                    cardThumbnail.RequestTexutreShooting(0);
                    // Removing a card shifts the numbers of every later selection, so all nodes
                    // are recomputed.
                    listWindow.ActionNodeAll(listnode =>
                    {
                        var thumbnail = listnode.GetComponent<CardThumbnailCardController>();
                        if (thumbnail == null || thumbnail.UserCard == null)
                        {
                            return;
                        }
                        // OnSetCardThumnbail only ever sets this flag, so it is cleared first;
                        // otherwise the removed card would keep its badge and stay enabled past
                        // the limit.
                        thumbnail.IconCondition.IsCheckCountParts = false;
                        OnSetCardThumnbail(thumbnail);
                        thumbnail.RequestTexutreShooting(1);
                    });
                }
                else if (SelectMaterialCardInfoList.Count < LimitSelect)
                {
                    SelectMaterialCardInfoList.Add(new CardInfo(cardThumbnail.UserCard));
                    cardThumbnail.RequestTexutreShooting(1);
                    // Adding can reach the limit and disable other thumbnails, so every node is
                    // refreshed here as well.
                    listWindow.ActionNodeAll( listnode =>
                    {
                        var thumbnail = listnode.GetComponent<CardThumbnailCardController>();
                        if (thumbnail == null || thumbnail.UserCard == null)
                        {
                            return;
                        }
                        OnSetCardThumnbail(thumbnail);
                        thumbnail.RequestTexutreShooting(1);
                    });
                }
                Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe((int)SoundLabelOfSe.Cursor, false), false);
                UpdateTraningButton(true);
                UpdateGettingGroup();
            }
        }

        /// <summary>
        /// The argument is combined with a non-empty selection; every call in this class passes
        /// true.
        /// </summary>
        private void UpdateTraningButton(bool isEnable)
        {
            cardlistButtonContller.Confrm.UpdateCondition(isEnable && SelectMaterialCardInfoList.Count > 0);
        }

        /// <summary>
        /// Sums the master-card leaf over the selection; an empty selection gives 0.
        /// </summary>
        private long CalcLeaf()
        {
            return SelectMaterialCardInfoList.Sum(card => card.MasterCard.leaf);
        }

        /// <summary>
        /// Sums the master-card fragment over the selection; an empty selection gives 0.
        /// </summary>
        private long CalcFragment()
        {
            return SelectMaterialCardInfoList.Sum(card => card.MasterCard.fragment);
        }

        private void UpdateGettingGroup()
        {
            // The sums are long and the number widgets take int, hence the casts.
            numberFragment.Number = (int)CalcFragment();
            numberLeaf.Number = (int)CalcLeaf();
        }

        /// <summary>
        /// Hands the selected user cards to the check dialog, which adds their master leaf and
        /// fragment to the user's current totals and calls RequestLeaving when yes is pressed.
        /// </summary>
        public void OnClickConfirmButton()
        {
            windowCardRarityListController.InitializeLeavingDialog(
                    SelectMaterialCardInfoList.ConvertAll(info => info.UserCard),
                    RequestLeaving
                );
        }

        public void RequestLeaving()
        {
            Debug.Log("お別れ");
            // Runs StartLeaving through the back-key helper's IgnoreClickWithCoroutine, with
            // AddTo(this) tying the subscription to this component.
            StartCoroutine(BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(StartLeaving).AddTo(this));
        }

        public IEnumerator StartLeaving()
        {
            // Header and footer input is masked for the duration of the sell request and unmasked
            // once the request's enumerator finishes.
            SharedInteractableMask.MaskOn(InteractableMask.HeaderAndFooter);
            yield return CardService.RequestPostSell(
                (from d in SelectMaterialCardInfoList select d.UserCard.id.ToString()).ToArray());

            SharedInteractableMask.MaskOff(InteractableMask.HeaderAndFooter);

            // The sold selection is dropped so the button and counters return to their empty
            // state.
            SelectMaterialCardInfoList.Clear();
            UpdateTraningButton(true);
            UpdateGettingGroup();

            // Re-read after the request so the refresh and re-sort below work from the current
            // stored cards.
            unitCardList = UserService.StoredData.card;
            listWindow.ActionNodeAll(listnode =>
            {
                var thumbnail = listnode.GetComponent<CardThumbnailCardController>();
                // Nodes whose card is absent from the re-read list are not refreshed.
                if (thumbnail == null || thumbnail.UserCard == null || unitCardList.Find(card => card.id == thumbnail.UserCard.id) == null)
                {
                    return;
                }
                OnSetCardThumnbail(thumbnail);
                thumbnail.RequestTexutreShooting(1);
            });
            SortFilterButtonController.SortFilterData.SaveData savedata = cardlistButtonContller.SettingData.savedata;
            // Re-sorted with the saved settings so the list matches the sort/filter button state.
            List<Dorvatro.Card> unitCardSortList = Dialog.SortFilterDialog.SortList(unitCardList, savedata.order, savedata.setting);
            listWindow.SetUnitListKeepPostion(unitCardSortList, savedata.setting.sortType);
        }

        /// <summary>
        /// Kept in MemberSceneModel.LeavingData across activations: the list's scroll position and
        /// the ids of selected cards in selection order.
        /// </summary>
        public class RestoreData
        {
            public Vector2 AnchoredPosition;
            public List<long> LeavingIdList = new List<long>();
        }
    }
}
