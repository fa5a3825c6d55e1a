using System.Collections;
using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.GachaCommon;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.GachaCommon.Dialog;
using Assets.Scripts.Application.Menu.GachaResult;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Effect.TimeLineLike;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using UnityPlayer;
using Stubs;
using UnityEngine;
using Xunit;
using Gacha = Assets.Scripts.Application.Menu.Gacha.Model.Gacha;
using GachaResult = Assets.Scripts.Application.Menu.Gacha.Args.GachaResult;

namespace Games.Tests.Menus
{
    // A draw in the gacha sequence: the gachas in session from its scene, a lump draw priced by its
    // option and checked against the user's coins, confirmed in the gacha's dialog, bought by the
    // purchase routine (its card's picture loaded under the download indicator) and the result
    // handed to the result sequence, whose reveal steps card by card and ends on skip; then the
    // rules of pricing and paid draws.
    public class GachaTests
    {
        const long Premium = 500;

        static void Lineup(GameState state)
        {
            var master = state.Master;
            master.gacha.Add(new Quanonia.Gacha { id = Premium, type = 1, name = "premium", gacha_option_id = 60, lineup_id = 70, open_week = -1, open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            master.gacha.Add(new Quanonia.Gacha { id = 501, type = 1, name = "over", gacha_option_id = 60, lineup_id = 70, open_week = -1, open_date = MenusWorld.Past, close_date = "2001-01-01 00:00:00" });
            master.gacha_option.Add(new Quanonia.GachaOption { id = 60, single_price = 30, lump_price = 250, lump_num = 3 });
            // Two groups of the lineup, each card's group drawn first; the draws seeded.
            foreach (var group in new[] { 1L, 2L })
            {
                master.gacha_group_weight.Add(new Quanonia.GachaGroupWeight { gacha_id = Premium, group_id = group, weight = 1 });
                master.gacha_lineup.Add(new Quanonia.GachaLineup { lineup_id = 70, group_id = group, card_id = MasterData.CardId, weight = 1, level = 1 });
            }
            state.Random = new System.Random(3);
            state.Data.currency = new Dorvatro.Currency { free_coin = 100, pay_coin = 200, total_coin = 300 };
        }

        internal static GachaSceneManager placed;
        internal static GachaConfirmDialog confirmTemplate;
        static GachaResultSceneManager drawn;

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
        }

        // The gacha scene's objects, as its scene file holds them, placed as it loads: its manager
        // with the draw buttons and the purchase with its dialogs, the confirmation's OK a button
        // of its own; then the result scene's manager with its next and skip buttons.
        internal static void Place(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name == "gacharesult")
            {
                // The reveal's cuts, each its own; the three-card layout's three places.
                drawn = new SceneBuilder().Apart<TimeLineLike>().Length("directors", 7).Length("layouts2positions", 3).Build<GachaResultSceneManager>();
                foreach (var field in new[] { "nextButton", "skipButton" })
                    ScreenParts.Set(drawn, field, ScreenParts.UiButton(field));
            }
            if (scene.name != "gachatop") return;
            new SceneBuilder().Build<GachaDialogManager>();
            var manager = new SceneBuilder().Build<GachaSceneManager>();
            confirmTemplate = Field<GachaConfirmDialog>(Field<GachaPurchase>(manager, "gachaPurchase"), "confirmDialog");
            var ok = ScreenParts.UiButton("ok");
            ok.transform.SetParent(confirmTemplate.transform, false);
            ScreenParts.Set(confirmTemplate, "okButton", ok);
            placed = manager;
        }

        [Fact]
        public void ALumpDrawConfirmedInTheGachaSequenceGivesItsCardsToTheResultSequence()
        {
            using (new MenusWorld(Lineup))
            {
                // The list of files to download, as the title reads it after signing in.
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                placed = null;
                using (OptionTests.Jump("gacha", Place))
                {
                    Assert.True(EngineLoop.RunUntil(() => placed != null && placed.GetScene() != null, 600));
                    var gacha = placed.GetScene<Assets.Scripts.Application.Scene.Gacha>().GachaList().Single();
                    var lump = gacha.Lump(gacha.GetOption(gacha.NextStep()));
                    Assert.Equal(new object[] { Premium, Gacha.Pay.Coin, 250L, true }, new object[] { gacha.master.id, lump.pay, lump.price, lump.CanPurchase() });

                    // The draw button's tap, as the scene hands it to the purchase.
                    typeof(GachaPurchase).GetMethod("OnConfirm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Field<GachaPurchase>(placed, "gachaPurchase"), new object[] { lump });
                    var confirm = Object.FindObjectsOfType<GachaConfirmDialog>().Single(d => d != confirmTemplate);
                    confirm.transform.Find("ok").GetComponent<UIButton>().onClick.Invoke();
                    Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "gacharesult", 900));

                    var result = Sequence.Instance.GetCurrentSequenceArg().Get<GachaResult>();
                    Assert.Equal(3, result.GetCards().Count(c => c.card_id == MasterData.CardId));
                    Assert.Equal(50, UserService.StoredData.currency.total_coin);
                    Assert.False(gacha.Lump(gacha.GetOption(gacha.NextStep())).CanPurchase());

                    // The reveal: next, shown once the first card is, goes on to the second card's
                    // jump-in; skip then ends the reveal, and nothing of that card's step comes back.
                    Assert.True(EngineLoop.RunUntil(() => drawn != null && Field<GachaResultCardGroup>(drawn, "cardGroup").gameObject.activeSelf, 900));
                    var group = Field<GachaResultCardGroup>(drawn, "cardGroup");
                    EngineLoop.RunFrames(120);
                    var next = Field<UIButton>(drawn, "nextButton");
                    Assert.True(next.gameObject.activeSelf);
                    next.onClick.Invoke();
                    EngineLoop.RunFrames(10);
                    Assert.True(Field<UIButton>(drawn, "skipButton").gameObject.activeSelf);
                    Assert.True(Field<GachaResultTimeLineManager>(drawn, "timeLineManager").GetCut(GachaResultTimeLineManager.Cut.ChrJumpIn).gameObject.activeSelf);
                    Field<UIButton>(drawn, "skipButton").onClick.Invoke();
                    EngineLoop.RunFrames(300);
                    Assert.False(group.gameObject.activeSelf);
                }
            }
        }

        [Fact]
        public void AStepUpGachaPricesEachStepAndRepeatsFromItsRepeatStep()
        {
            using (new MenusWorld(state =>
            {
                Lineup(state);
                state.Master.gacha.Single(g => g.id == Premium).gacha_option_id = 61;
                state.Master.gacha.Single(g => g.id == Premium).step_repeat = 2;
                state.Master.gacha_option.AddRange(new[] { 10L, 20L, 30L }.Select((price, i) => new Quanonia.GachaOption { id = 61, count = i + 1, single_price = price }));
            }))
            {
                var gacha = ((Assets.Scripts.Application.Scene.Gacha)new SequenceData().Get("gacha").Single()).GachaList().Single();
                var prices = new System.Collections.Generic.List<long>();
                for (var draw = 0; draw < 4; draw++)
                {
                    var single = gacha.Single(gacha.GetOption(gacha.NextStep()), false);
                    prices.Add(single.price);
                    GachaResult result = null;
                    Sequence.Instance.StartCoroutine(Purchase(single, r => result = r));
                    Assert.True(EngineLoop.RunUntil(() => result != null, 900));
                }
                Assert.Equal(new[] { 10L, 20L, 30L, 20L }, prices);
                Assert.Equal(300 - 80, UserService.StoredData.currency.total_coin);
            }
        }

        [Fact]
        public void APaidDrawIsOfferedOnceUntilTheNextResetHour()
        {
            using (new MenusWorld(state =>
            {
                Lineup(state);
                state.Master.gacha.Single(g => g.id == Premium).paid_reset_time = "4";
                state.Master.gacha_option.Single(o => o.id == 60).paid_single_price = 100;
            }))
            {
                var gacha = ((Assets.Scripts.Application.Scene.Gacha)new SequenceData().Get("gacha").Single()).GachaList().Single();
                var paid = gacha.SinglePaid(gacha.GetOption(gacha.NextStep()));
                Assert.True(paid.CanPurchase());
                GachaResult result = null;
                Sequence.Instance.StartCoroutine(Purchase(paid, r => result = r));
                Assert.True(EngineLoop.RunUntil(() => result != null, 900));

                var again = gacha.SinglePaid(gacha.GetOption(gacha.NextStep()));
                Assert.True(again.ResetSeconds() > 0);
                Assert.False(again.CanPurchase());
                Assert.True(again.IsDisabled());
                Assert.Equal(100, UserService.StoredData.currency.pay_coin);
            }
        }

        /// <summary>The purchase routine's request and the result it hands on.</summary>
        static IEnumerator Purchase(GachaElement element, System.Action<GachaResult> done)
        {
            var cardIds = BookService.GetBookCardIds();
            yield return GachaService.RequestGachaPurchase(new SimpleHttpClient<Proto.GachaResult>("gacha/purchase"), element.gacha.master.id, (int)element.mode, (int)element.pay, 0);
            done(new GachaResult(element, cardIds, GachaService.ResponseGachaResult));
        }
    }
}
