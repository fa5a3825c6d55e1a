/*
 * Plays movie files through a CriMana Player and resolves their paths. AbsPath joins
 * GamePath.RootDirectory with the entry that Storage returns for a name, and Play builds its file
 * path the same way. Load only queues an asset-bundle request and logs the resolved path when the
 * callback runs; it gives callers no result or signal. Volume is read from the Sound singleton's
 * voice volume.
 */
using System.IO;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using CriMana;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Cri
{
    public class Movie : Singleton<Movie>
    {
        public Movie()
        {
        }

        public float Volume
        {
            get
            {
                return Singleton<Sound>.Instance.VoiceVolume;
            }
        }

        public static string AbsPath(string name)
        {
            // Play uses the same path, so a name that Storage does not resolve here gives the
            // player a bad path.
            return Path.Combine(GamePath.RootDirectory, Singleton<Storage>.Instance.Get(name));
        }

        public void Load(string name)
        {
            // The callback ignores its slot and only logs.
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(int.MinValue, AsyncLoadingManager.Category.AssetBundle, name, null, AsyncLoadingManager.Option.OnlyGetServer | AsyncLoadingManager.Option.ReadFromShareFolder | AsyncLoadingManager.Option.AddDLIndicator, delegate(AsyncLoadingManager.Slot slot)
            {
                Debug.LogFormat("load:{0}", new object[] { Movie.AbsPath(name) });
            }, null, false);
        }

        public void Play(Player player, string name, bool loop = false, int seek = 0)
        {
            // A player that is stopped or has reached its end is left as it is; in any other
            // status it is stopped first, before the new file is set.
            switch (player.status)
            {
            case Player.Status.Stop:
            case Player.Status.PlayEnd:
                break;
            default:
                player.Stop();
                break;
            }
            // Seek and loop are set before the file; then SetFile, Prepare and Start run in that
            // order. A seek of 0 starts at the beginning.
            player.SetSeekPosition(seek);
            player.Loop(loop);
            player.SetFile(null, Movie.AbsPath(name), Player.SetMode.New);
            player.Prepare();
            player.Start();
        }
    }
}
