/*
 * Android version of the photo album layer, reaching Java through Unity's JNI helpers. Paths point
 * to a folder named after the app package, inside the directory returned by the Java class's
 * getPicturesDirectory. After a save, AfterSave passes the file and a MIME type to that class's
 * scanFile, and the shutter sound is also played there. Each call creates its own Java class and
 * activity references and disposes them with using.
 */
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Application.MemorialPhoto.PhotoAlbum
{
    internal class PhotoAlbumPlatformAndroid : PhotoAlbumPlatform
    {
        internal PhotoAlbumPlatformAndroid() {}

        public override string CreatePath(string fileName)
        {
            //PicturesDirectoryPath
            string picturesDirectoryPath;
            using(var photoAlbumJavaClass = GetPhotoAlbumJavaClass())
            {
                picturesDirectoryPath = photoAlbumJavaClass.CallStatic<string>("getPicturesDirectory");
            }

            //PackageName
            string packageName;
            using(var unityPlayer = GetUnityPlayerActivity())
            {
                packageName = unityPlayer.Call<string>("getPackageName");
            }

            // The result looks like pictures/package/fileName, with backslashes turned into
            // forward slashes.
            var folderPath = Path.Combine(picturesDirectoryPath, packageName);
            return Path.Combine(folderPath, fileName).Replace('\\', '/');
        }

        public override bool Save(string path, byte[] bytes)
        {
            if(!base.Save(path, bytes))
            {
                return false;
            }

            return true;
        }

        public override bool AfterSave(string path)
        {
            // Fallback type for any extension other than the three below; the match is
            // case-sensitive, so ".JPG" also falls back.
            string mimeType = "image/x-rgb";
            switch(Path.GetExtension(path))
            {
                case ".jpg": case ".jpeg":
                    mimeType = "image/jpeg";
                    break;
                case ".png":
                    mimeType = "image/png";
                    break;
            }

            using(var photoAlbumJavaClass = GetPhotoAlbumJavaClass())
            {
                using(var unityPlayer = GetUnityPlayerActivity())
                {
                    // The Java side receives the activity, the path and the MIME type. Its result
                    // is not checked, so AfterSave reports true whenever the call does not throw.
                    photoAlbumJavaClass.CallStatic("scanFile", unityPlayer, path, mimeType);
                }
            }

            return true;
        }

        public override void PlayShutterSound()
        {
            using(var photoAlbumJavaClass = GetPhotoAlbumJavaClass())
            {
                using(var unityPlayer = GetUnityPlayerActivity())
                {
                    photoAlbumJavaClass.CallStatic("playShutterSound", unityPlayer);
                }
            }
        }

        private static AndroidJavaClass GetPhotoAlbumJavaClass()
        {
            return new AndroidJavaClass("jp.sollevik.otmn.scripts.application.memorialphoto.photoalbum.PhotoAlbum");
        }

        /// <summary>
        /// Disposes only the UnityPlayer class; the returned activity belongs to the caller, which
        /// must dispose it.
        /// </summary>
        private static AndroidJavaObject GetUnityPlayerActivity()
        {
            using(var unityPlayerJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                return unityPlayerJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        private static string GetPackageName()
        {
            var unityPlayerActivity = GetUnityPlayerActivity();
            return unityPlayerActivity.Call<string>("getPackageName");
        }
    }
}
