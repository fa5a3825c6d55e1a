using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.Menu.Strengthening;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using Games.Tests.Menus;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Menus2
{
    // A card strengthened and one awakened as the member screens send them (the training screen's
    // base and materials, the awakening screen's base and its awake_priority) and as the game then
    // reads the user's cards, items and leaves back, with the master rules their screens check;
    // the strengthening's result screen, entered from the member screen, tapped through back to it,
    // and showing a card's level and exp before and after the strengthening; two cards sold from
    // the leaving list, and an awakening item used from the awakening screen, then the card awakened
    // from it to the awakening's result; the leaving list refreshed twice with one list of cards;
    // a card's skill level shown with its max level.
    public class CardTests
    {
        const long Base = 11, Twin = 12, ExpMaterial = 13, CardId = 7001, ExpCard = 7900, Rarity = 7, Bead = 7500, Ribbon = 7501;

        // A card of the member's (ids of its own: the game keeps the master rows it has looked up)
        // grows by 100 exp a level from its rarity's initial max level 10, 5 more a limit-break
        // rank, 10 more awakened (Kirameki by recipe 7); an exp material card.
        static void Cards(GameState state)
        {
            var master = state.Master;
            master.card.Add(new Quanonia.Card { id = CardId, member_id = MasterData.MemberId, rarity = Rarity, level_growth_id = 7, kirameki_awakening_receipe_id = 7, open_date = MenusWorld.Past });
            master.card_property.Add(new Quanonia.CardProperty { id = CardId, card_id = CardId, awakening_type = 1, score_attribute = 1 });
            master.card_property.Add(new Quanonia.CardProperty { id = CardId + 1, card_id = CardId, awakening_type = 2, score_attribute = 1 });
            master.card.Add(new Quanonia.Card { id = ExpCard, rarity = Rarity, type = 2, exp = 150, open_date = MenusWorld.Past });
            master.card_max_level.Add(new Quanonia.CardMaxLevel { id = Rarity, init_max_lv = 10, awakening = 10, limitbreak_rank1 = 5, limitbreak_rank2 = 5, limitbreak_rank3 = 5, limitbreak_rank4 = 5 });
            master.level_growth.AddRange(Enumerable.Range(1, 40).Select(level => new Quanonia.LevelGrowth { id = 7, level = level, value = 100 }));
            master.item.Add(new Quanonia.Item { id = Bead, name = "bead", open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            master.item.Add(new Quanonia.Item { id = Ribbon, name = "ribbon", open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            master.awakening_receipe.Add(new Quanonia.AwakeningReceipe { id = 7, leaf = 100, material1 = Bead, value1 = 2, material2 = Ribbon, value2 = 1, material3 = Ribbon, value3 = 0 });

            var data = state.Data;
            data.user.leaf = 1000;
            data.card.Add(new Dorvatro.Card { id = Base, uid = data.user.uid, card_id = CardId, card_property_id = CardId, level = 1, resource_idx = 1 });
            data.card.Add(new Dorvatro.Card { id = Twin, uid = data.user.uid, card_id = CardId, card_property_id = CardId, level = 1, resource_idx = 1 });
            data.card.Add(new Dorvatro.Card { id = ExpMaterial, uid = data.user.uid, card_id = ExpCard, level = 1, resource_idx = 1 });
            data.item.Add(new Dorvatro.Item { uid = data.user.uid, item_id = Bead, quantity = 3 });
            data.item.Add(new Dorvatro.Item { uid = data.user.uid, item_id = Ribbon, quantity = 1 });
        }

        static void ReadyToAwaken(GameState state)
        {
            Cards(state);
            var card = state.Data.card.Single(c => c.id == Base);
            card.level = 10;
            card.exp = 900;
            card.awake_priority = (long)CardAwakening.Kirameki;
        }

        static Dorvatro.Card Card(long id)
        {
            return UserService.GetCard(id);
        }

        [Fact]
        public void ACardStrengthenedTakesItsMaterialsLeavesAndExp()
        {
            using (new MenusWorld(Cards))
            {
                MenusWorld.Run(CardService.RequestPostEnhance(Base, new[] { Twin.ToString(), ExpMaterial.ToString() }));

                // Leaves: 10 * level 1 * 2 materials, 20% off. Exp: the twin 50 * 150% for the same
                // attribute, the exp card its 150: 225, two levels up; the twin is a limit break.
                Assert.Equal(1000 - 16, UserService.User.leaf);
                Assert.Equal(new[] { 1, Base }, CardService.CardList.Select(c => c.id));
                var card = Card(Base);
                Assert.Equal(3, card.level);
                Assert.Equal(225, card.exp);
                Assert.Equal(1, card.limitbreak_rank);
                Assert.Equal(15, MasterUtil.GetCardMaxLevel(card, MasterUtil.GetCardMaster(card)));
                // The result holds what it gained: two levels, 225 exp, 5 max levels, a rank.
                var result = CardService.EnhancementResult;
                Assert.Equal((2, 225, 5, 1), (result.card_level, result.card_exp, result.card_max_level, result.limitbreak_rank));
            }
        }

        [Fact]
        public void ACardAwakenedTakesItsRecipeAndGrowsItsMaxLevel()
        {
            using (new MenusWorld(ReadyToAwaken))
            {
                var card = Card(Base);
                Assert.True(MemberAwakeningController.CheckAwaking(card, MasterUtil.GetCardMaster(card)));

                MenusWorld.Run(CardService.RequestPostAwake(card.id, (int)card.awake_priority));

                card = Card(Base);
                Assert.Equal((long)CardAwakening.Kirameki, MasterUtil.GetCardProperty(card).awakening_type);
                Assert.Equal(20, MasterUtil.GetCardMaxLevel(card, MasterUtil.GetCardMaster(card)));
                Assert.Equal(1, CardService.AwakeResult.before_resource_idx);
                Assert.Equal((long)CardResourceIndex.Kirameki, CardService.AwakeResult.after_resource_idx);
                Assert.Equal(900, UserService.User.leaf);
                Assert.Equal(1, UserService.StoredData.item.Single(i => i.item_id == Bead).quantity);
                Assert.Equal(0, UserService.StoredData.item.Single(i => i.item_id == Ribbon).quantity);
                // Its materials spent, it could not be awakened again.
                Assert.False(MemberAwakeningController.CheckAwaking(card, MasterUtil.GetCardMaster(card)));
            }
        }

        [Fact]
        public void AwakeningNeedsTheInitialMaxLevelTheMaterialsAndANormalCard()
        {
            using (new MenusWorld(ReadyToAwaken))
            {
                var card = Card(Base);
                var master = MasterUtil.GetCardMaster(card);
                card.level = 9;
                Assert.False(MemberAwakeningController.CheckAwaking(card, master));
                card.level = 10;
                UserService.StoredData.item.Single(i => i.item_id == Bead).quantity = 1;
                Assert.False(MemberAwakeningController.CheckAwaking(card, master));
                UserService.StoredData.item.Single(i => i.item_id == Bead).quantity = 2;
                Assert.True(MemberAwakeningController.CheckAwaking(card, master));
                Assert.False(MemberAwakeningController.CheckAwaking(Card(ExpMaterial), MasterUtil.GetCardMaster(Card(ExpMaterial))));
            }
        }

        [Fact]
        public void ACardsSkillLevelIsShownWithItsMaxLevel()
        {
            using (new MenusWorld(Cards))
            {
                // The level term's one value is the fraction term's level and max level.
                Assert.Equal("3 5", ParameterTextUtil.LevelAndMaxLevel(3, 5));
            }
        }

        [Fact]
        public void ACardInAUnitIsNoMaterialAndNothingChanges()
        {
            using (var world = new MenusWorld(Cards))
            {
                lock (world.Server.State) world.Server.State.Data.unit.Single().card_id_2 = Twin;
                var error = MenusWorld.Refused(CardService.RequestPostEnhance(Base, new[] { Twin.ToString() }));
                Assert.Equal(400, error.code);
                Assert.Equal((long)Assets.Scripts.Application.Web.ErrorConstant.Level.DialogOnly, error.level);

                Assert.Null(CardService.EnhancementResult);
                lock (world.Server.State)
                {
                    Assert.Equal(4, world.Server.State.Data.card.Count);
                    Assert.Equal(1, world.Server.State.Data.card.Single(c => c.id == Base).level);
                    Assert.Equal(1000, world.Server.State.Data.user.leaf);
                }
            }
        }

        static StrengtheningSceneManager strengthening;

        static void PlaceMemberAndStrengthening(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name == "gamemember") new SceneBuilder().Apart<UIButton>().Build<MemberSceneManager>();
            if (scene.name != "strengthening") return;
            strengthening = new SceneBuilder().Carrying<BonusIconGroupController>("prefabBonusIconGroup").Build<StrengtheningSceneManager>();
            // Each part's animator holds the clips the screen plays, a second each.
            var clips = typeof(StrengtheningSceneManager).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(string)).Select(f => new AnimationClip { name = (string)f.GetValue(null), length = 1f }).ToArray();
            foreach (var animator in strengthening.GetComponentsInChildren<Animator>(true))
                animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = clips };
        }

        [Fact]
        public void AStrengthenedCardsResultWaitsForTapsThroughToTheMemberScreen()
        {
            // The user's first card (the one whose pictures the server holds) strengthened by a
            // twin of it.
            const long First = 1, FirstTwin = 14;
            using (new MenusWorld(state =>
            {
                Cards(state);
                state.Master.card.Single(c => c.id == MasterData.CardId).level_growth_id = 7;
                state.Data.card.Add(new Dorvatro.Card { id = FirstTwin, uid = state.Data.user.uid, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 1, resource_idx = 1 });
            }))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                strengthening = null;
                using (OptionTests.Jump("member", PlaceMemberAndStrengthening))
                {
                    // The sound effects, as the title loads them once downloaded.
                    Sound.Instance.Load("SE");
                    Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "member" && MemberSceneManager.Instance != null && Sound.Instance.IsLoaded("SE.acb"), 900));
                    // The training's request, then its hand-over to the strengthening screen.
                    MenusWorld.Run(CardService.RequestPostEnhance(First, new[] { FirstTwin.ToString() }));
                    MemberSceneManager.Instance.SetNextScene("strengthening", null, false);
                    MemberSceneManager.Instance.SetJumpArg(new StrengtheningSceneModel { BaseCardId = First });
                    MemberSceneManager.Instance.IsDone = true;

                    Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "strengthening" && strengthening != null, 900));
                    // Untapped, the result stays.
                    EngineLoop.RunFrames(600);
                    Assert.Equal("strengthening", Player.CurrentSequence());
                    // Tapped, it plays its result through and goes back to the member screen.
                    Assert.True(EngineLoop.RunUntil(() =>
                    {
                        Input.PressMouse(new Vector2(540, 960));
                        EngineLoop.RunFrame();
                        Input.ReleaseMouse();
                        return Player.CurrentSequence() == "member";
                    }, 900));
                }
            }
        }

        [Fact]
        public void TheStrengtheningsResultShowsTheCardsLevelAndExpBeforeAndAfterAndTheirGain()
        {
            using (new MenusWorld(state =>
            {
                Cards(state);
                var card = state.Data.card.Single(c => c.id == Base);
                card.level = 2;
                card.exp = 120;
                // The card's picture the result shows, on the asset server.
                var picture = "03" + CardId.ToString("D6") + "01";
                state.Files[picture] = MasterData.Content(picture);
            }))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                // The training's enhancement, then the strengthening sequence as it hands the card on.
                MenusWorld.Run(CardService.RequestPostEnhance(Base, new[] { Twin.ToString(), ExpMaterial.ToString() }));
                strengthening = null;
                using (OptionTests.Jump("strengthening", PlaceMemberAndStrengthening, scene => scene.SetJumpArg(new StrengtheningSceneModel { BaseCardId = Base })))
                {
                    Sound.Instance.Load("SE");
                    Text levelBefore = null;
                    Assert.True(EngineLoop.RunUntil(() => strengthening != null && (levelBefore = PuzzleWorld.Private<Text>(PuzzleWorld.Private<StrengtheningLvupController>(strengthening, "controllerLvup"), "textCardLevelPre")).text != "", 900));
                    Assert.Equal("2", levelBefore.text);
                    // Level 2 to 4, exp 120 to 345 (the twin's 75 and the exp card's 150), max level 10 to 15.
                    var summary = PuzzleWorld.Private<StrengtheningSceneManager.SummarizeData>(strengthening, "summarizeData");
                    Assert.Equal((2, 4), (summary.levelPre, summary.level));
                    Assert.Equal((120, 345, 225), (summary.experiencePre, summary.experience, summary.experienceDelta));
                    Assert.Equal((10, 15), (summary.levelMaxPre, summary.levelMax));
                }
            }
        }

        static MemberSceneManager member;
        static Assets.Scripts.Application.Menu.Awakening.AwakeningSceneManager awakening;

        // The member scene's objects, as its scene file holds them: each button one of its own, the
        // prefabs its leaving and awakening screens make their rows and dialogs from.
        static void PlaceMember(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name == "awakening") awakening = new SceneBuilder().Build<Assets.Scripts.Application.Menu.Awakening.AwakeningSceneManager>();
            if (scene.name != "gamemember") return;
            member = new SceneBuilder().Apart<UIButton>().Carrying<CardRarityGroupController>("cardRarityGroupPrefab")
                .Carrying<ItemListNodeController>("prefabAwakeningItemListNode").Carrying<AwakeningItemNodeController>("prefabMaterialItemListNode").Carrying<AwakeningMeterController>("prefabAwakeningMeter")
                .Carrying<ItemIconNodeController>("prefabItemIcon").Carrying<KiramekiBranchController>("prefabKiramekiBranch").Carrying<TokimekiBranchController>("prefabTokimekiBranch").Build<MemberSceneManager>();
            // The textures its card thumbnails are drawn into.
            ScreenParts.Set(member, "texMakerTexNum", 10);
            // An awakening item's row moves the screen with a transition of its own.
            var item = PuzzleWorld.Private<GameObject>(member.GetComponentInChildren<AwakeningExecController>(true), "prefabAwakeningItemListNode").GetComponent<ItemListNodeController>();
            ScreenParts.Set(PuzzleWorld.Private<Assets.Scripts.Application.Transision.TransisionAnimationController>(item, "transitionAnimationController"), "presetNameTransisionAnimation", "NormalIn");
        }

        [Fact]
        public void TwoCardsSoldFromTheLeavingListPayTheirLeavesAndFragmentsAndAreGone()
        {
            using (new MenusWorld(state =>
            {
                Cards(state);
                state.Master.card.Single(c => c.id == CardId).leaf = 30;
                state.Master.card.Single(c => c.id == CardId).fragment = 2;
                state.Master.card.Single(c => c.id == ExpCard).leaf = 50;
            }))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                member = null;
                // The leaving list, entered with the two cards chosen on it (as it keeps them over a card's details).
                var chosen = new MemberLeavingController.RestoreData();
                chosen.LeavingIdList.AddRange(new[] { Twin, ExpMaterial });
                using (ScreenParts.Dialogs())
                using (OptionTests.Jump("member", PlaceMember, scene => scene.SetJumpArg(new MemberSceneModel { SceneState = SceneState.CardLeaving, LeavingData = chosen })))
                {
                    MemberLeavingController leaving = null;
                    Assert.True(EngineLoop.RunUntil(() => member != null && (leaving = member.GetComponentInChildren<MemberLeavingController>()) != null && PuzzleWorld.Private<System.Collections.IList>(leaving, "SelectMaterialCardInfoList").Count == 2, 900));
                    var buttons = PuzzleWorld.Private<Assets.Scripts.Application.Menu.Member.Common.CardListButtonController>(leaving, "cardlistButtonContller");
                    buttons.Confrm.ButtonConfirm.onClick.Invoke();
                    // The dialog shows the leaves the sale brings, then its Yes sells.
                    var dialog = PuzzleWorld.Private<WindowCardRarityListController>(leaving, "windowCardRarityListController");
                    Assert.Equal("1,080", PuzzleWorld.Private<Text>(dialog, "afterLeafText").text);
                    PuzzleWorld.Private<UIButton>(dialog, "buttonYes").onClick.Invoke();
                    // Sold, the list lets its choice go (the game merges the reply off the main thread, before that).
                    Assert.True(EngineLoop.RunUntil(() => PuzzleWorld.Private<System.Collections.IList>(leaving, "SelectMaterialCardInfoList").Count == 0, 900));

                    Assert.Equal(new[] { 1, Base }, CardService.CardList.Select(c => c.id));
                    Assert.Equal((1000 + 30 + 50, 2L), (UserService.User.leaf, UserService.User.fragment));
                    Assert.Equal(1, BookService.GetBookCardFromCardId(CardId).sell);
                }
            }
        }

        [Fact]
        public void TheLeavingListGivenTheSameCardsAgainStartsWithOneEmptyNodeAndLeavesTheCardsAsTheyWere()
        {
            using (new MenusWorld(Cards))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                member = null;
                using (ScreenParts.Dialogs())
                using (OptionTests.Jump("member", PlaceMember, scene => scene.SetJumpArg(new MemberSceneModel { SceneState = SceneState.CardLeaving })))
                {
                    CardScrollListController list = null;
                    Assert.True(EngineLoop.RunUntil(() => member != null && (list = member.GetComponentInChildren<CardScrollListController>()) != null
                        && PuzzleWorld.Private<System.Collections.Generic.List<Dorvatro.Card>>(list, "unitCardList") != null, 900));
                    // A list whose scene puts one empty node first, refreshed twice with one list of the cards.
                    ScreenParts.Set(list, "offsetStartCard", 1);
                    var cards = UserService.StoredData.card.ToList();
                    var ids = cards.Select(c => c.id).ToArray();
                    list.SetUnitList(cards, Assets.Scripts.Application.Dialog.SortFilterDialog.SortType.LabelLvOrder);
                    list.SetUnitList(cards, Assets.Scripts.Application.Dialog.SortFilterDialog.SortType.LabelLvOrder);
                    Assert.Equal(ids, cards.Select(c => c.id));
                    Assert.Equal(new[] { 0L }.Concat(ids), PuzzleWorld.Private<System.Collections.Generic.List<Dorvatro.Card>>(list, "unitCardList").Select(c => c.id));
                }
            }
        }

        [Fact]
        public void AnAwakeningItemUsedFromTheAwakeningScreenRaisesItsGaugeThenTheCardAwakensToItsResult()
        {
            // The user's first card, of the server's own rows, at its initial max level, with the
            // recipe's leaves and material and two awakening items.
            const long First = 1, Sparkle = MasterData.AwakeningItemId;
            using (new MenusWorld(state =>
            {
                var card = state.Data.card.Single(c => c.id == First);
                card.level = 30;
                card.kirameki = card.tokimeki = 80;
                state.Data.user.leaf = 1000;
                state.Data.item.Add(new Dorvatro.Item { uid = state.Data.user.uid, item_id = Sparkle, quantity = 2 });
                state.Data.item.Add(new Dorvatro.Item { uid = state.Data.user.uid, item_id = MasterData.AwakeningMaterialItemId, quantity = 1 });
            }))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                member = null;
                awakening = null;
                // The awakening screen's items, entered for the card (as it keeps it over a card's details).
                var restore = new MemberAwakeningController.RestoreData { SelectCardId = First, AwakeiningExecState = AwakeningExecController.State.ItemUse };
                using (ScreenParts.Dialogs())
                using (OptionTests.Jump("member", PlaceMember, scene => scene.SetJumpArg(new MemberSceneModel { SceneState = SceneState.AwakeningExec, AwakingData = restore })))
                {
                    ItemListNodeController node = null;
                    Assert.True(EngineLoop.RunUntil(() => member != null && (node = member.GetComponentInChildren<ItemListNodeController>()) != null, 900));
                    PuzzleWorld.Private<UIButton>(node, "buttonBtnUse").onClick.Invoke();
                    // The dialog shows the gauge before and after, up to the limit, then its Yes uses one.
                    Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<Assets.Scripts.Application.Dialog.AwakeningItemUse>() != null, 300));
                    var dialog = Object.FindObjectOfType<Assets.Scripts.Application.Dialog.AwakeningItemUse>();
                    Assert.Equal(("80", "100"), (PuzzleWorld.Private<Text>(dialog, "textBeforeAwakeningValue").text, PuzzleWorld.Private<Text>(dialog, "textAfterAwakeningValue").text));
                    PuzzleWorld.Private<UIButton>(dialog, "buttonYes").onClick.Invoke();
                    // The screen's gauge shows what the server answered (the game merges its reply off the main thread).
                    var exec = member.GetComponentInChildren<AwakeningExecController>();
                    var gauge = PuzzleWorld.Private<Text>(PuzzleWorld.Private<Component>(exec, "controllerKiramekiBranch"), "textNumber");
                    Assert.True(EngineLoop.RunUntil(() => gauge.text == "100", 900));
                    Assert.Equal((long)CardAwakening.Kirameki, Card(First).awake_priority);
                    Assert.Equal(1, UserService.StoredData.item.Single(i => i.item_id == Sparkle).quantity);

                    // Back to the awakening's conditions, its button and the dialog's Yes awaken the
                    // card; its pictures loaded, the result shows its max level before and after.
                    PuzzleWorld.Private<UIButton>(member.GetComponentInChildren<Assets.Scripts.Application.Menu.Member.Common.MemberCommonPartsController>(true), "buttonReturn").onClick.Invoke();
                    PuzzleWorld.Private<UIButton>(exec, "buttonAwakening").onClick.Invoke();
                    Assets.Scripts.Application.Dialog.ConfirmationDialog confirm = null;
                    Assert.True(EngineLoop.RunUntil(() => (confirm = Object.FindObjectOfType<Assets.Scripts.Application.Dialog.ConfirmationDialog>()) != null, 300));
                    confirm.YesButton.onClick.Invoke();
                    Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "awakening" && awakening != null && PuzzleWorld.Private<Text>(awakening, "maxLevelAfterText").text != "", 900));
                    Assert.Equal(("30", "40"), (PuzzleWorld.Private<Text>(awakening, "maxLevelBeforeText").text, PuzzleWorld.Private<Text>(awakening, "maxLevelAfterText").text));
                    Assert.Equal(MasterData.AwakenedCardPropertyId, Card(First).card_property_id);
                    Assert.Equal(0, UserService.StoredData.item.Single(i => i.item_id == MasterData.AwakeningMaterialItemId).quantity);
                }
            }
        }
    }
}
