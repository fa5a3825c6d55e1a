/*
 * Adds two master cards that must stay off the list: one opens in the future and one has type 1.
 * It also gives the user's single book row a sell of 2 and a buy_back of 1. The test builds the
 * list on a bare controller and reads it back by reflection, since libraryCards is non-public and
 * each entry exposes card and book as public fields. Owned cards carry their book row, and a card
 * the user never held carries none.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application.Menu.Library;
using Stubs;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus2
{
    // The library listing every released character card at its max level beside what the user's
    // collection holds of it, as the library screen builds its list when it opens.
    public class LibraryTests
    {
        /// <summary>
        /// Unowned is a master card with no row in the user's book; the other two ids are new to
        /// master.
        /// </summary>
        const long Unowned = MasterData.TrainingMaterialCardId, Unreleased = 7302, NotACharacter = 7303;

        static void Library(GameState state)
        {
            var master = state.Master;
            master.card.Add(new Quanonia.Card { id = Unreleased, member_id = MasterData.MemberId, rarity = 1, open_date = MenusWorld.Future });
            master.card.Add(new Quanonia.Card { id = NotACharacter, member_id = MasterData.MemberId, rarity = 1, type = 1, open_date = MenusWorld.Past });
            foreach (var card in new[] { Unreleased, NotACharacter })
                master.card_property.Add(new Quanonia.CardProperty { id = card, card_id = card });
            var book = state.Data.book.Single();
            book.sell = 2;
            book.buy_back = 1;
        }

        [Fact]
        public void TheLibraryListsTheReleasedCharacterCardsWithTheUsersBook()
        {
            using (new MenusWorld(Library))
            {
                var library = new GameObject("library").AddComponent<LibraryController>();
                library.CreateLibraryCards();

                var listed = ((IEnumerable)typeof(LibraryController).GetField("libraryCards", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(library)).Cast<object>()
                    .Select(c => ((Dorvatro.Card)c.GetType().GetField("card").GetValue(c), (Dorvatro.Book)c.GetType().GetField("book").GetValue(c))).ToList();
                // Listed cards get ids counted from 0 in list order, not their master ids, and
                // each sits at level 30.
                Assert.Equal(new[] { (0L, MasterData.CardId, 30L), (1L, Unowned, 30L) }, listed.Select(c => (c.Item1.id, c.Item1.card_id, c.Item1.level)));
                Assert.Equal(MasterData.CardPropertyId, listed[0].Item1.card_property_id);
                Assert.Equal(1, listed[0].Item2.sell - listed[0].Item2.buy_back);
                Assert.Null(listed[1].Item2);
            }
        }
    }
}
