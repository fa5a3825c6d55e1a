using System;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Service;
using Xunit;
using Authorization = App.Service.SollevikBridge.Authorization;

namespace Games.Tests.Core
{
    // Where Sequence goes instead when a sequence starts (CheckInterruptSequence), on the signed-in
    // user's data: home gives way to the player's birthday, else to the notices, else to a finished
    // beginners' challenge; the event screen without an event in session goes home, skipping
    // those; a function tutorial not done yet takes over the screen it starts from.
    public class InterruptTests : IDisposable
    {
        readonly Stubs.GameState state = CoreWorld.Server.State;
        readonly Proto.StoredData saved;
        readonly Quanonia.All savedMaster;
        // The first training's, from the member screen.
        readonly long tutorial = Stubs.MasterData.FuncTutorialIds[1];

        public InterruptTests()
        {
            CoreWorld.Start();
            lock (state)
            {
                saved = state.Data;
                state.Data = Stubs.GameState.NewUser(Stubs.GameState.UserOpen, saved.user.tutorial);
                savedMaster = state.Master;
                state.Master = Stubs.MasterData.Build();
                state.MasterVersion++;
            }
            CoreWorld.Run(Authorization.RequestAutorizeWithDevice());
            CoreWorld.Run(AppHttpClient.RequestToken(true));
            CoreWorld.Run(MasterCacher.Instance.DownloadMaster(false));
        }

        public void Dispose()
        {
            lock (state)
            {
                state.Data = saved;
                state.Master = savedMaster;
            }
        }

        string Interrupt(string sequence)
        {
            CoreWorld.Run(UserService.RequestGetUserLoad(true));
            var arg = (SequenceArg)null;
            var args = new object[] { sequence, arg };
            return (string)typeof(Sequence).GetMethod("CheckInterruptSequence", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Sequence.Instance, args);
        }

        [Fact]
        public void HomeGivesWayToTheBirthdayThenTheNoticesThenTheBeginnersChallenge()
        {
            Assert.Equal("home", Interrupt("home"));

            lock (state) state.Data.challenge_done.beginner = 1;
            Assert.Equal("beginnerschallenge", Interrupt("home"));

            lock (state) state.Data.login_bonus_flag = 1;
            Assert.Equal("notify", Interrupt("home"));
            Assert.Equal("home", Interrupt("event"));

            var today = AppTimeUtil.Now;
            lock (state) state.Data.user.birthday = today.Month * 100 + today.Day;
            Assert.Equal("birthplayer", Interrupt("home"));
        }

        [Fact]
        public void AFunctionTutorialTakesOverItsScreenUntilItIsDone()
        {
            lock (state) state.Data.func_tutorial_ids.Remove(tutorial);
            Assert.Equal("functutorialmember", Interrupt("member"));
            Assert.Equal("gacha", Interrupt("gacha"));

            lock (state) state.Data.func_tutorial_ids.Add(tutorial);
            Assert.Equal("member", Interrupt("member"));

            lock (state) state.Data.user.status = Stubs.GameState.UserInTutorial;
            lock (state) state.Data.func_tutorial_ids.Clear();
            Assert.Equal("member", Interrupt("member"));
        }
    }
}
