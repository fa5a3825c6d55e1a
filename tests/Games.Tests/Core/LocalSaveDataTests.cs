using System.IO;
using Assets.Scripts.Application;
using UnityEngine;
using Xunit;

namespace Games.Tests.Core
{
    // The player's settings kept on the device: written to the save file, and read back by the
    // next start of the game.
    public class LocalSaveDataTests
    {
        [Fact]
        public void SettingsWrittenToTheSaveFileAreReadByTheNextStart()
        {
            EngineLoop.Reset();
            EngineLoop.DataFolder = Path.Combine(Path.GetTempPath(), "core-localsave-" + Path.GetRandomFileName());
            var data = LocalSaveData.Instance;
            data.LoadLocalSaveData();
            data.SetSaveData(LocalSaveData.KeyBgmVolume, 0.25f);
            data.SetSaveData(LocalSaveData.KeyPowerSaveing, true);
            data.SaveLocalSaveData();
            data.WaitFinishSaveLocalSaveData();

            // A reset destroys the object that holds the singletons, as quitting the game does.
            EngineLoop.Reset();
            var next = LocalSaveData.Instance;
            Assert.NotSame(data, next);
            next.LoadLocalSaveData();

            Assert.Equal(0.25f, next.GetSaveDataFloat(LocalSaveData.KeyBgmVolume));
            Assert.True(next.GetSaveDataBool(LocalSaveData.KeyPowerSaveing));
            Assert.False(next.IsExistSaveData(LocalSaveData.KeySeVolume));
            Assert.Equal(0, next.GetSaveDataInt(LocalSaveData.KeySeVolume));
        }
    }
}
