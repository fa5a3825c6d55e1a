using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.ResourceFile;
using Xunit;
using Authorization = App.Service.SollevikBridge.Authorization;

namespace Games.Tests.Core
{
    // The title's sign-in as its steps call the services, each request queued on Sequence: the
    // device signs in through the bridge, the game's token, the resource list, the master data and
    // the user's data, each reply decoded and kept where the game reads it.
    public class LoginTests
    {
        [Fact]
        public void EachStepOfTheSignInKeepsItsDecodedReply()
        {
            CoreWorld.Start();
            var state = CoreWorld.Server.State;
            lock (state)
            {
                state.Resources.resource.Add(new Pcommon.Resources.ResourceEntry { key = "BGM.acb", value = "a1b2" });
            }

            CoreWorld.Run(Authorization.RequestAutorizeWithDevice());
            Assert.NotNull(Authorization.Session);

            CoreWorld.Run(AppHttpClient.RequestToken(true));
            Assert.Equal(state.Token, HttpClient.DefaultHttpConfig.CommonHeaders["X-Sollevik-App-Token"]);
            Assert.Equal(state.MasterVersion, MasterCacher.Instance.MasterVersion);
            Assert.Equal(state.ResourceVersion, Storage.Instance.ResouceVersion);

            CoreWorld.Run(Storage.Instance.RequestResourceList(true));
            Assert.Equal("a1b2", Storage.Instance.Get("BGM.acb"));
            Assert.False(Storage.Instance.IsDownloaded("BGM.acb"));

            CoreWorld.Run(MasterCacher.Instance.DownloadMaster(false));
            Assert.True(MasterUtil.IsLoaded);
            Assert.Equal(state.Master.tutorial.Select(t => t.title), MasterUtil.GetTutorialList().Select(t => t.title));

            CoreWorld.Run(UserService.RequestGetUserLoad(true));
            Assert.Equal(state.Data.user.uid, UserService.User.uid);
            Assert.True(UserService.IsOpen());
        }
    }
}
