// Stand-in for the game's own Android plug-in behind its photo album (the Java class PhotoAlbum,
// reached through AndroidJavaClass): the device's pictures folder, which here is a folder in the
// game's data folder, the media scan that lists a saved picture (here: kept in Scanned), and the
// shutter sound, which here is silent.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Stubs
{
    public static class PhotoAlbumDevice
    {
        /// <summary>Each picture handed to the media scan, by path.</summary>
        public static readonly List<string> Scanned = new List<string>();

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void Register()
        {
            AndroidJavaObject.JavaClasses["jp.sollevik.otmn.scripts.application.memorialphoto.photoalbum.PhotoAlbum"] = PhotoAlbum;
        }

        static object PhotoAlbum(string method, object[] args)
        {
            switch (method)
            {
                case "getPicturesDirectory":
                    return Path.Combine(Application.persistentDataPath, "Pictures");
                case "scanFile":
                    Scanned.Add((string)args[1]);
                    break;
            }
            return null;
        }
    }
}
