using System.IO;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.ResourceFile;
using Xunit;
using Authorization = App.Service.SollevikBridge.Authorization;

namespace Games.Tests.Core
{
    // The master data kept on the device: read back from the cache file while the server's master
    // and resource versions are those it was saved with, fetched again once the master version moves;
    // a master fetched but not saved is not taken as loaded.
    public class MasterCacheTests
    {
        [Fact]
        public void TheCacheIsReadBackUntilTheMasterVersionMoves()
        {
            CoreWorld.Start();
            var state = CoreWorld.Server.State;
            CoreWorld.Run(Authorization.RequestAutorizeWithDevice());
            CoreWorld.Run(AppHttpClient.RequestToken(true));
            CoreWorld.Run(MasterCacher.Instance.DownloadMaster(false));
            // Sequence saves the storage (and with it the resource version) at every scene change.
            Storage.Instance.Save();
            int saved = MasterUtil.GetTutorialList().Count;

            var added = new Quanonia.Tutorial { step = 1000, title = "Added", scene = "home" };
            lock (state)
            {
                state.Master.tutorial.Add(added);
            }
            try
            {
                CoreWorld.Run(MasterCacher.Instance.DownloadMaster(false));
                Assert.True(MasterUtil.IsLoaded);
                Assert.Equal(saved, MasterUtil.GetTutorialList().Count);

                lock (state)
                {
                    state.MasterVersion++;
                }
                CoreWorld.Run(AppHttpClient.RequestToken(true));
                CoreWorld.Run(MasterCacher.Instance.DownloadMaster(false));
                Assert.Equal(saved + 1, MasterUtil.GetTutorialList().Count);
                Assert.Equal("Added", MasterUtil.GetLastTutorial().title);
            }
            finally
            {
                lock (state)
                {
                    state.Master.tutorial.Remove(added);
                }
            }
        }

        [Fact]
        public void AMasterThatCannotBeSavedIsNotLoaded()
        {
            CoreWorld.Start();
            CoreWorld.Run(Authorization.RequestAutorizeWithDevice());
            CoreWorld.Run(AppHttpClient.RequestToken(true));
            // A folder where the cache file goes makes opening the file for writing fail.
            string cache = Path.Combine(GamePath.RootDirectory, "masterCacheD.dat");
            File.Delete(cache);
            Directory.CreateDirectory(cache);
            try
            {
                CoreWorld.Run(MasterCacher.Instance.DownloadMaster(false));
                Assert.False(MasterUtil.IsLoaded);
            }
            finally
            {
                Directory.Delete(cache);
            }
        }
    }
}
