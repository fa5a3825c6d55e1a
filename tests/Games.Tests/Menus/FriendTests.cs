using System.Linq;
using Assets.Scripts.Application.Service;
using Games.Tests.Menus2;
using Stubs;
using Xunit;

namespace Games.Tests.Menus
{
    // Another player found by id and followed, as the friend screen's search tab asks for them:
    // the follow state it shows comes from the follow record and the follower flag.
    public class FriendTests
    {
        const long Other = 200002;

        static void Others(GameState state)
        {
            state.OtherUsers.Add(new Proto.ListUser { uid = Other, name = "other", level = 3, isFollower = 1 });
        }

        [Fact]
        public void APlayerFoundByIdAndFollowedBecomesAFriend()
        {
            using (new MenusWorld(Others))
            {
                MenusWorld.Run(UserService.RequestPostUserSearch((int)Other));
                var found = UserService.SearchUsers.Single();
                Assert.Equal("other", found.name);
                Assert.Equal(FriendService.FollowType.Follower, FriendService.GetFollowType(found));

                bool? followed = null;
                MenusWorld.Run(FriendService.RequestFollow(Other, ok => followed = ok));
                Assert.True(followed);
                MenusWorld.Run(FriendService.RequestFollows());
                Assert.Equal(FriendService.FollowType.Friend, FriendService.GetFollowType(FriendService.Follows.Single()));
            }
        }
    }
}
