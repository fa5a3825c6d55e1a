/*
 * The screen that lists all of the user's cards in the scrolling card list. On initialize it loads
 * this scene's saved sort/filter settings for the card list, defaulting to rarity order, and
 * registers a callback that re-sorts the cards and replaces the list. On activation it copies the
 * stored cards, shows their count, sorts them with the saved settings, makes click and long click
 * open the card detail, and reopens at the saved scroll position if there is one. On deactivation
 * it saves that position in the scene model for the next activation.
 */
using UnityEngine;
using Assets.Scripts.Application.Menu.Icon;

namespace Assets.Scripts.Application.Menu.Member
{
    public class MemberCardListAllController : MemberControllerBase
    {
        [SerializeField]
        private CardScrollListController listWindow;

        [SerializeField]
        private Common.CardListButtonController cardlistButtonContller;

        private System.Collections.Generic.List<Dorvatro.Card> unitCardList;

        protected override void OnInitailize()
        {
            string scene = MemberSceneManager.Instance.GetScene().GetSceneName();
            string type = SceneState.CardList.ToString();

            cardlistButtonContller.OnInitailize(
                cardlistButtonContller.Load(scene, type, new Dialog.SortFilterDialog.SettingOption() { defaultSortType = Dialog.SortFilterDialog.SortType.LabelRarityOrder, defaultSortOder = false }).savedata,
                delegate (Menu.Common.SortFilterButtonController.SortFilterData.SaveData savedata)
                {
                    // Sorts unitCardList, which is filled in OnSetActive, so this callback depends
                    // on activation having run first.
                    System.Collections.Generic.List<Dorvatro.Card> list = Dialog.SortFilterDialog.SortList(unitCardList, savedata.order, savedata.setting);
                    listWindow.SetUnitList(list, savedata.setting.sortType);
                }
            );

            listWindow.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
        }
        public override void OnSetActive()
        {
            // A new list is built from the stored cards, so this screen sorts its own copy of the
            // list.
            unitCardList = new System.Collections.Generic.List<Dorvatro.Card>(Assets.Scripts.Application.Service.UserService.StoredData.card);
            cardlistButtonContller.SetCardCount(unitCardList.Count);

            var option = cardlistButtonContller.SettingData.savedata;
            var sortList = Dialog.SortFilterDialog.SortList(unitCardList, option.order, option.setting);
            
            // Set before Active so that the first nodes filled use the bottom-parts mode that
            // matches the sort.
            listWindow.SetSortType(option.setting.sortType);
            listWindow.OnClickCallBack = delegate (Assets.Scripts.Application.Menu.Icon.CardThumbnailBaseController thumbnail)
            {
                MemberSceneManager.Instance.OpenCardDetail(thumbnail.UserCard, thumbnail.MasterCard);
            };
            listWindow.OnLongClickCallBack = delegate (Assets.Scripts.Application.Menu.Icon.CardThumbnailBaseController thumbnail)
            {
                MemberSceneManager.Instance.OpenCardDetail(thumbnail.UserCard, thumbnail.MasterCard);
            };
            
            // This is null until the screen has been deactivated once, and then the list opens at
            // its default position.
            var restoreData = MySceneModel.CardListAllData;
            if (restoreData != null)
            {
                listWindow.Active(sortList, restoreData.AnchoredPosition);
            }
            else
            {
                listWindow.Active(sortList);
            }
            
            base.OnSetActive();
        }

        public override void OnSetDeactive()
        {
            if (MySceneModel.CardListAllData == null)
            {
                MySceneModel.CardListAllData = new RestoreData();
            }
            // Deacitve returns the list's position, which the next OnSetActive passes back to
            // Active.
            MySceneModel.CardListAllData.AnchoredPosition = listWindow.Deacitve();
            
            base.OnSetDeactive();
        }

        /// <summary>
        /// Keeps the list's scroll position in the scene model between deactivation and the next
        /// activation.
        /// </summary>
        public class RestoreData
        {
            public Vector2 AnchoredPosition;
        }
    }
}
