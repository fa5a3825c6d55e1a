using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Menu.Notify;
using Assets.Scripts.Application.Menu.Notify.Args;
using Assets.Scripts.Application.Service;
using Notify = Assets.Scripts.Application.Menu.Notify;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Menus
{
    // The notices as the game reaches them: home gives way to them when the user's data holds news
    // and a login bonus, the notice sequence asks for them, shows the login bonus (the days got
    // marked, today's talk waiting for a tap) and then the news, a notice opened unread is reported read, and closing the
    // news returns to home. The review prompt, while the user's flag asks for it, answered each
    // of its three ways.
    public class NoticeTests
    {
        static void News(GameState state)
        {
            state.Notices = new Proto.NoticeAll();
            state.Notices.news_list.Add(new Proto.NoticeNews { id = 5, category = 1, title = "maintenance", is_read = 1 });
            state.Notices.news_list.Add(new Proto.NoticeNews { id = 6, category = 2, title = "new event" });
            state.Data.news_latest_id = 6;
            state.Data.news_unread_count = 1;
            state.Notices.login_bonus_list.Add(new Proto.NoticeLoginBonus { id = MasterData.LoginBonusId, num = 2 });
            state.Data.login_bonus_flag = 1;
        }

        static NotifySceneManager notify;

        // The notify scene's objects, as its scene file holds them, placed as it loads; home's after it.
        static void Place(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name == "notify")
            {
                notify = new SceneBuilder().Apart<Assets.Scripts.Application.UI.UIButton>().Length("groupLayouts", 1).Length("groupLayouts0list", 3)
                    .Beside<Effect.MeshAnime, Image>().Carrying<Image>("getIcon").Build<NotifySceneManager>();
                ScreenParts.Set(notify.GetComponentInChildren<LoginBonusController>(true), "characterAnimationPreset", "LoginBonusCharacter");
            }
            HomeTests.Place(scene, mode);
        }

        [Fact]
        public void HomeGivesWayToTheLoginBonusAndNoticesAndTheUnreadOneIsReportedRead()
        {
            using (new MenusWorld(News))
            {
                // The list of files to download, as the title reads it after signing in.
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                using var jump = OptionTests.Jump("home", Place);
                notify = null;
                NotificationService.ResetResponse();
                Func<Button> touch = () => PuzzleWorld.Private<Button>(notify.GetComponentInChildren<LoginBonusController>(true), "touchScreen");
                Assert.True(EngineLoop.RunUntil(() => notify != null && notify.GetComponentsInChildren<LoginBonusNode>().Length == 3 && notify.GetComponentInChildren<LoginBonusTalking>() != null && touch().gameObject.activeInHierarchy, 1800));
                Assert.Equal("notify", Player.CurrentSequence());
                Assert.Equal(2, LoginBonusService.LoginBonusList.Single().num);
                // The master's three days, yesterday's and today's got.
                Assert.Equal(new[] { true, true, false }, notify.GetComponentsInChildren<LoginBonusNode>().Select(n => PuzzleWorld.Private<GameObject>(n, "getIcon").activeSelf));

                // Today's talk, then tomorrow's, each waits for a tap; the news list follows.
                var news = notify.GetComponentInChildren<NewsController>(true);
                Assert.True(EngineLoop.RunUntil(() =>
                {
                    if (touch().gameObject.activeInHierarchy) touch().onClick.Invoke();
                    return news.gameObject.activeSelf;
                }, 1800));
                var unread = NewsService.NewsList.Where(NewsService.IsUnread).ToList();
                Assert.Equal(new[] { 6L }, unread.Select(n => n.id));
                NewsService.Read(unread[0]);
                MenusWorld.Run(NewsService.RequestReadNews(new[] { "6" }));
                Assert.Equal(0, UserService.StoredData.news_unread_count);
                Assert.Equal(1, Games.Tests.Core.CoreWorld.Server.State.Notices.news_list.Single(n => n.id == 6).is_read);

                ((Button)typeof(NewsController).GetField("closeButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(news)).onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "home", 1800));
            }
        }

        [Theory]
        [InlineData("buttonAfter", "suspend")]
        [InlineData("buttonNo", "decline")]
        [InlineData("buttonReview", "accept")]
        public void TheReviewPromptAnsweredIsRecordedAndHomeFollows(string button, string answer)
        {
            using (new MenusWorld(state => state.Data.review = 1))
            {
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                using var jump = OptionTests.Jump("home", Place);
                notify = null;
                Application.OpenedURLs.Clear();
                ReviewController review = null;
                Assert.True(EngineLoop.RunUntil(() => notify != null && (review = notify.GetComponentInChildren<ReviewController>()) != null
                    && PuzzleWorld.Private<Image>(notify, "mask").color.a == 0, 1800));
                PuzzleWorld.Private<Assets.Scripts.Application.UI.UIButton>(review, button).onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "home", 1800));
                Assert.Equal(0, UserService.StoredData.review);
                lock (Games.Tests.Core.CoreWorld.Server.State) Assert.Equal(answer, Games.Tests.Core.CoreWorld.Server.State.ReviewAnswer);
                Assert.Equal(answer == "accept" ? new[] { Games.Tests.Core.CoreWorld.Server.State.ReviewUrl } : new string[0], Application.OpenedURLs);
            }
        }

        [Fact]
        public void NewsSeenShowsAgainOnTheNextDayUnlessMutedForToday()
        {
            using (new MenusWorld(News))
            {
                Notify.DB.News.ResetTodayNo();
                Func<bool> showsNews = () => NotifySceneManager.GetNotifyFlag().Contains(NotifyFlag.News);
                Notify.DB.News.SetLatestNewsId(5);
                Assert.True(showsNews());

                Notify.DB.News.SetLatestNewsId(6);
                Notify.DB.News.NextJumpDate = AppTimeUtil.Now.AddHours(1);
                Assert.False(showsNews());
                Notify.DB.News.NextJumpDate = AppTimeUtil.Now.AddHours(-1);
                Assert.True(showsNews());
                Notify.DB.News.SetTodayNo();
                Assert.False(showsNews());
            }
        }
    }
}
