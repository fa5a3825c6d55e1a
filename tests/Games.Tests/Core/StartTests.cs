using System.IO;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Random;
using Assets.Scripts.Application.ResourceFile;
using I2.Loc;
using UnityEngine;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Core
{
    // The player's start: Sequence enters boot from its sequence table; Boot initializes sound from
    // the first scene's "Cri" child, the language and the random seed, and the splash title then
    // preloads the storage of downloaded assets and the in-build sound banks.
    public class StartTests
    {
        [Fact]
        public void BootInitializesTheGameAndTheTitlePreloads()
        {
            CoreWorld.Start();

            Assert.Equal("boot", Player.CurrentSequence());
            Assert.Equal("ja", LocalizationManager.CurrentLanguageCode);
            var seeded = new RandXorShift.Generator(10);
            Assert.Equal(seeded.Next(1000), Singleton<RandXorShift>.Instance.Game.Next(1000));
            Assert.True(Sound.Instance.IsLoaded("in_build_bgm.acb"));
            Assert.True(Sound.Instance.IsLoaded("in_build_se.acb"));
            Assert.NotEmpty(GameObject.Find("Sequence").transform.Find("Cri").GetComponents<CriAtomSource>());
            Assert.False(Storage.Instance.IsInitializeError);
            Assert.True(Directory.Exists(GamePath.RootDirectory));
        }
    }
}
