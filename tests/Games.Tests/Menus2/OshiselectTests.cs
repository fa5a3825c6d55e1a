using System.Linq;
using Assets.Scripts.Application.Menu.Oshiselect;
using Assets.Scripts.Application.Service;
using Stubs;
using UnityEngine;
using UniRx;
using Xunit;
using FirstChangingService = Assets.Scripts.Application.Menu.FirstOshiselect.ChangingService;

namespace Games.Tests.Menus2
{
    // The favourite member (oshimen) chosen among the members the player has, as the favourite
    // member screens join their parts: the user, the members with their master profile, the
    // editing status and the change sent to the server.
    public class OshiselectTests
    {
        const long Second = 2;

        static void AddSecondMember(GameState state)
        {
            foreach (var member in state.Master.member)
            {
                member.birthday = "2000-04-01";
                member.birthplace = "";
                member.constellation = "";
            }
            state.Master.member.Add(new Quanonia.Member { id = Second, lastname = "B", firstname = "Second", birthday = "2001-05-02", birthplace = "", constellation = "", order = 2 });
            state.Data.member.Add(new Dorvatro.Member { uid = state.Data.user.uid, member_id = Second });
        }

        static OshimenEditingStatus Status()
        {
            IUser user = null;
            new UserRepository(UserService.StoredData).GetUserAsync().Subscribe(u => user = u);
            var masters = new MasterMemberRepository();
            var members = new MemberCollection(UserService.StoredData.member.Select(m =>
                (IMember)new MemberInstance(user, m, masters.GetById(new Assets.Scripts.Application.Menu.Item.MemberId(m.member_id)), 0)), user);
            return new OshimenEditingStatus(user, new FirstChangingService(), members);
        }

        [Fact]
        public void ChoosingAnotherMemberMakesHerTheFavourite()
        {
            using (new MenusWorld(AddSecondMember))
            {
                var status = Status();
                Assert.Equal(1, status.GetSelectedMemberId());

                status.SelectMemberById(Second);
                IMember oshimen = null;
                status.ObserveOshimen().Subscribe(m => oshimen = m);
                var done = false;
                status.ChangeOshimenAsync(status.GetSelectedMemberId()).Subscribe(_ => { }, () => done = true);
                Assert.True(EngineLoop.RunUntil(() => done, 3600));

                Assert.Equal(Second, UserService.StoredData.user.oshimen_id);
                Assert.Equal(Second, oshimen.MemberId);
                Assert.Equal("BSecond", oshimen.Profile.MemberName.ToString());
            }
        }
    }
}
