/*
 * Builds the library list of character cards from master data and drives its scroll list.
 * OnInitailize loads the saved sort setting and registers a callback that re-sorts and refreshes
 * the list whenever that setting is handed back. CreateLibraryCards must run before
 * StartController, because both read libraryCards. Each card's id is its index in libraryCards,
 * and the tap and icon callbacks use that index to find the card's book entry. Tapping a card that
 * has a book opens the detail view, and the book it returns replaces the stored one.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Dorvatro;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Util;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Library
{
    public class LibraryController : ControllerBase
    {
        [SerializeField] LibraryScrollListController scrollListController;
        [SerializeField] SortFilterButtonController sortFilterButtonContller;

        /// <summary>
        /// Pairs the Card built for display with its Book entry; book stays null when BookService
        /// returns none, and the card then counts as unknown and cannot be opened.
        /// </summary>
        class LibraryCard
        {
            public Card card;
            public Book book;
        }

        List<LibraryCard> libraryCards;

        protected override void OnInitailize()
        {
            base.OnInitailize();
            // Stays hidden until StartController shows it.
            gameObject.SetActive(false);

            var sceneName = LibrarySceneManager.Instance.GetScene().GetSceneName();
            string adventureName = string.Empty;

            var sortSetting = new SortFilterDialog.SettingOption()
            {
                defaultSortType = SortFilterDialog.SortType.LabelRarityOrder,
                defaultSortOder = true,
                isLibrary = true,
            };
            var existData = sortFilterButtonContller.Load(sceneName, adventureName, sortSetting).savedata;

            sortFilterButtonContller.OnInitailize(existData, saveData =>
            {
                // Always sorts from libraryCards, so CreateLibraryCards must have filled it first;
                // libraryCards itself keeps creation order, which the id-as-index lookups below
                // rely on.
                var sortedCards = SortFilterDialog.SortList(libraryCards.Select(c => c.card).ToList(), saveData.order, saveData.setting);
                scrollListController.SetUnitList(sortedCards, saveData.setting.sortType);
            });

            scrollListController.SetTextureMaker(LibrarySceneManager.Instance.TexMaker);
        }

        public void CreateLibraryCards()
        {
            // Becomes each Card's id and is incremented inside the Select lambda, so ids follow
            // libraryCards order: three matching masters get ids 0, 1, 2, and
            // libraryCards[2].card.id is 2.
            long index = 0;

            //  prevent other card types from being shown in libary unintentionally
            const int TYPE_CHARACTER = 0;

            // Read once so every master's open_date is compared against the same instant.
            var currentDatetime = AppTimeUtil.Now;
            var resultList = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Card>().Where(mcard => 
            {
                bool isSameTypeCharacter = mcard.type == TYPE_CHARACTER;
                bool alreadyOpenCard = AppTimeUtil.IsSameAfter(currentDatetime, mcard.open_date);
                return isSameTypeCharacter && alreadyOpenCard;
            }).Select(mcard => 
                {
                    var property = MasterUtil.GetCardPropertyFromCard(mcard);
                    var cardMaxLv = MasterUtil.GetCardMaxLevel(mcard);
                    return new LibraryCard()
                    {
                        card = new Card() { id = index++, card_id = mcard.id, card_property_id = property.id, resource_idx = 1, level = cardMaxLv.init_max_lv, active_skill_level = 1 },
                        book = BookService.GetBookCardFromCardId(mcard.id),
                    };
                });
            // ToList runs the deferred query once; enumerating resultList again would rerun the
            // lambdas and keep incrementing index, so ids would stop matching positions.
            libraryCards = resultList.ToList();
        }

        public void StartController(Action<Card, Book, Action<Book>> openDetail)
        {
            gameObject.SetActive(true);

            var settingData = sortFilterButtonContller.SettingData.savedata;
            var sortedCards = SortFilterDialog.SortList(libraryCards.Select(c => c.card).ToList(), settingData.order, settingData.setting);

            scrollListController.OnClickCallBack = (thumbnail) =>
            {
                // Works only because card.id equals the card's position in libraryCards.
                var book = libraryCards[(int)thumbnail.UserCard.id].book;
                // Unknown cards ignore taps.
                if (book == null)
                {
                    return;
                }
                openDetail(thumbnail.UserCard, book, returnBook =>
                {
                    // Stores the book the detail view hands back, then requests a new texture shot
                    // so the thumbnail reflects it.
                    libraryCards[(int)thumbnail.UserCard.id].book = returnBook;
                    thumbnail.RequestTexutreShooting();
                });
            };
            scrollListController.OnSetThumbnailIconPartsCallBack = thumbnail => {

                var book = libraryCards[(int)thumbnail.UserCard.id].book;
                
                // Difference between sell and buy_back, 0 for unknown cards; e.g. sell 5 and
                // buy_back 3 give 2, which shows the available mark with 2, while equal values
                // give 0 and hide it.
                long cach = (book != null) ? book.sell - book.buy_back : 0; // 差分

                thumbnail.EnableUnkown(book == null);

                thumbnail.EnableAvailable(cach > 0, (int)cach);
            };

            scrollListController.Active(sortedCards);
        }
        public void EndController()
        {
            // Only clears the list nodes; libraryCards is rebuilt on the next CreateLibraryCards.
            scrollListController.RemoveAll();
        }
    }
}
