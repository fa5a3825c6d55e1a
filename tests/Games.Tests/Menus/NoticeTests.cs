using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Menu.Notify;
using Assets.Scripts.Application.Menu.Notify.Args;
using Assets.Scripts.Application.Service;
using Notify = Assets.Scripts.Application.Menu.Notify;
using Games.Tests.Menus2;
using Stubs;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus
{
    // The notice list as the game reaches it: home gives way to the notices when the user's data
    // holds news and a login bonus, the notice sequence asks for them, and a notice opened unread is reported read.
    public class NoticeTests
    {
        static void News(GameState state)
        {
            state.Notices = new Proto.NoticeAll();
            state.Notices.news_list.Add(new Proto.NoticeNews { id = 5, category = 1, title = "maintenance", is_read = 1 });
            state.Notices.news_list.Add(new Proto.NoticeNews { id = 6, category = 2, title = "new event" });
            state.Data.news_latest_id = 6;
            state.Data.news_unread_count = 1;
            state.Notices.login_bonus_list.Add(new Proto.NoticeLoginBonus { id = 3, num = 2 });
            state.Data.login_bonus_flag = 1;
        }

        [Fact]
        public void HomeGivesWayToTheLoginBonusAndNoticesAndTheUnreadOneIsReportedRead()
        {
            using (new MenusWorld(News))
            {
                NotificationService.ResetResponse();
                var args = new object[] { "home", null };
                Assert.Equal("notify", typeof(Sequence).GetMethod("CheckInterruptSequence", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Sequence.Instance, args));
                Assert.True(EngineLoop.RunUntil(() => NewsService.NewsList != null, 900));
                Assert.Equal(2, LoginBonusService.LoginBonusList.Single().num);

                var unread = NewsService.NewsList.Where(NewsService.IsUnread).ToList();
                Assert.Equal(new[] { 6L }, unread.Select(n => n.id));
                NewsService.Read(unread[0]);
                MenusWorld.Run(NewsService.RequestReadNews(new[] { "6" }));
                Assert.Equal(0, UserService.StoredData.news_unread_count);
                Assert.Equal(1, Games.Tests.Core.CoreWorld.Server.State.Notices.news_list.Single(n => n.id == 6).is_read);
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
