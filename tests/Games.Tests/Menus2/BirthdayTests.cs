using System;
using System.Globalization;
using System.Linq;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Games.Tests.Menus;
using Stubs;
using UnityEngine;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Menus2
{
    // Birthdays as a jump to home meets them: a member's birthday festival takes the jump over and
    // its gift is received, then the player's own birthday's, each once; then home is reached.
    public class BirthdayTests
    {
        const long Festival = 7901, FestivalReward = 7902;

        static void Birthdays(GameState state)
        {
            // The stand-in's clock on 15 June (the player's birthday), during the member's festival.
            state.Clock = DateTime.Parse("2030-06-15 12:00:00", CultureInfo.InvariantCulture) - DateTime.UtcNow.AddHours(9);
            state.Data.user.birthday = 615;
            state.Master.birth_festival.Add(new Quanonia.BirthFestival { id = Festival, member_id = MasterData.MemberId, seq_id = 1, reward_id = FestivalReward, eve_reward_id = FestivalReward,
                eve_date = "2030-06-13 00:00:00", open_date = "2030-06-14 00:00:00", close_date = "2030-06-16 00:00:00" });
            state.Master.reward.Add(new Quanonia.Reward { id = FestivalReward, type = 2, reward_id = MasterData.CardId, quantity = 1 });
        }

        /// <summary>A jump to home, until the sequence that takes it is entered.</summary>
        static void JumpHome(string sequence)
        {
            using (OptionTests.Jump("home", HomeTests.Place))
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == sequence, 900));
        }

        [Fact]
        public void AMembersBirthdayFestivalThenThePlayersBirthdayAreReceivedOnceEachOnTheWayHome()
        {
            using (var world = new MenusWorld(Birthdays))
            {
                var state = world.Server.State;
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                JumpHome("birthfestival");
                // Received, the game keeps the festival among those it has had.
                Assert.True(EngineLoop.RunUntil(() => Birthday.GetBirthFestivalIdListFromSaveData()?.Contains(Festival) == true, 600));
                lock (state)
                {
                    Assert.Contains((Festival, false), state.BirthFestivalsReceived);
                    Assert.Equal(2, state.Data.card.Count(c => c.card_id == MasterData.CardId));
                }

                JumpHome("birthplayer");
                Assert.True(EngineLoop.RunUntil(() => UserService.User.birthday_count == 1, 600));
                lock (state)
                {
                    Assert.Equal(3, state.Data.item.Single(i => i.item_id == MasterData.LeafItemId).quantity);
                    Assert.Equal("2030-06-15 00:00:00", state.Data.user.birthday_last_date);
                }

                // Both received: home itself.
                JumpHome("home");
                lock (state) Assert.Equal((1L, 3L), (state.Data.user.birthday_count, state.Data.item.Single(i => i.item_id == MasterData.LeafItemId).quantity));
                // Asked again, the server has no festival left to give.
                Assert.Equal(400, MenusWorld.Refused(BirthdayService.RequestPostBirthFestivalReceive()).code);
            }
        }
    }
}
