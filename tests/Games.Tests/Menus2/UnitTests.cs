using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.Menus2
{
    // A unit edited as the unit editing screen confirms it: its five slots sent in order, an empty
    // slot as 0, the middle one the leader; the game reads the units back from the user's data. A
    // card's icon as the screens show one.
    public class UnitTests
    {
        /// <summary>
        /// These are ids of the user's card rows, not card_id. Both new rows point at the same
        /// master card as the default one.
        /// </summary>
        const long Second = 21, Third = 22;

        static void TwoMoreCards(GameState state)
        {
            var data = state.Data;
            foreach (var id in new[] { Second, Third })
                data.card.Add(new Dorvatro.Card { id = id, uid = data.user.uid, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 1, resource_idx = 1 });
        }

        [Fact]
        public void AUnitEditedHoldsItsCardsInTheirSlotsWithTheMiddleOneLeading()
        {
            using (new MenusWorld(TwoMoreCards))
            {
                // Unit 1's slots hold card 1, then an empty slot, then Second in the middle, then
                // Third, then an empty slot. The middle slot makes Second the leader.
                MenusWorld.Run(UnitService.RequestPostSetUnit(1, new[] { "1", "0", Second.ToString(), Third.ToString(), "0" }));

                var unit = UnitService.GetActiveUnit();
                Assert.Equal(Second, UnitService.GetUnitLeaderCardId(unit));
                // Empty slots read back as null cards, so the list keeps all five positions.
                Assert.Equal(new long?[] { 1, null, Second, Third, null }, UnitService.GetActiveUnitCardList().Select(c => c?.id));
                Assert.True(CardService.IsUnitEdit(Third));
                Assert.True(UnitService.IsContainUnit(UserService.GetCard(Second)));

                // A second unit: the active one stays the first.
                MenusWorld.Run(UnitService.RequestPostSetUnit(2, new[] { "0", "0", Third.ToString(), "0", "0" }));
                Assert.Equal(2, UnitService.UnitList.Count);
                // Index 2 is the middle slot, the leader's.
                Assert.Equal(Third, UnitService.UnitCardList(2)[2].id);
                Assert.Equal(Second, UnitService.GetUnitLeaderCardId(UnitService.GetActiveUnit()));
            }
        }

        [Fact]
        public void ACardNotTheUsersIsRefusedAndTheUnitStaysAsItWas()
        {
            using (new MenusWorld(TwoMoreCards))
            {
                Pcommon.Error reported = null;
                // Card 99 is not among the user's rows, and only two slots are sent.
                var error = MenusWorld.Refused(UnitService.RequestPostSetUnit(1, new[] { "1", "99" }, e => reported = e));

                Assert.Equal(400, error.code);
                // The error callback passed to RequestPostSetUnit receives the same error the
                // server sent, within 600 frames.
                Assert.True(EngineLoop.RunUntil(() => reported != null, 600));
                Assert.Equal(error.msg, reported.msg);
                // Unit 1 is unchanged: the default card 1 alone, in the middle slot.
                Assert.Equal(new long?[] { null, null, 1, null, null }, UnitService.GetActiveUnitCardList().Select(c => c?.id));
            }
        }

        [Fact]
        public void ACardsIconOnAMenuScreenShowsTheCardAndGoesWithTheScreen()
        {
            using (new MenusWorld())
            {
                Core.CoreWorld.LoadCommonResources();
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                var exceptions = new List<string>();
                // Only exceptions are collected; messages of other log types are ignored.
                Application.LogCallback log = (message, stackTrace, type) => { if (type == LogType.Exception) exceptions.Add(message); };
                Application.logMessageReceived += log;
                try
                {
                    // A slot's card node, drawn by the screen's texture maker from the card icon.
                    MenuResourceManager.InitializeThumbnail();
                    var maker = MenuResourceManager.Instance.CreateTextureMakerController("thumbnailicon", 5);
                    maker.Initialize();
                    var slot = new GameObject("slot", typeof(RectTransform)).transform;
                    var picture = CardThumbnailUtil.Create(UserService.GetCard(1), CardThumbnailBaseController.ThumbnailType.CharacterCard, maker, slot).GetComponentInChildren<RawImage>();
                    Assert.True(EngineLoop.RunUntil(() => picture.enabled && picture.texture != null, 300));

                    // The screen goes: its node back to the pool, its texture maker destroyed.
                    CardThumbnailUtil.Release(slot);
                    // Unity destroys an object at the end of the frame, so one more frame runs to
                    // let the destruction happen, and any exception it causes is logged, before
                    // the handler is removed.
                    Object.Destroy(maker.gameObject);
                    EngineLoop.RunFrame();
                }
                finally
                {
                    Application.logMessageReceived -= log;
                }
                Assert.Empty(exceptions);
            }
        }
    }
}
