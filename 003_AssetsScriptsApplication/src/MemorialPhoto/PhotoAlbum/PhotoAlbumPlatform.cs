/*
 * Base platform layer for storing photos. It builds a save path, writes the bytes, then lets a
 * subclass run post-save work and a shutter sound, which do nothing here. Instance is created as
 * the Android subclass on first access and reused afterward.
 */
using UnityEngine;
using System.IO;

namespace Assets.Scripts.Application.MemorialPhoto.PhotoAlbum
{
    public class PhotoAlbumPlatform
    {
        //シングルトン
        private static PhotoAlbumPlatform _instance = null;
        public static PhotoAlbumPlatform Instance {
            get { return _instance ?? (_instance = new PhotoAlbumPlatformAndroid()); }
        }
        protected PhotoAlbumPlatform()
        {
        }

        public virtual string CreatePath(string fileName)
        {
            //PersistentDataPathにPhotoAlbumに登録する画像を保存する
            return Path.Combine(UnityEngine.Application.persistentDataPath, fileName).Replace('\\', '/');
        }

        public virtual bool Save(string path, byte[] bytes)
        {
            try
            {
                var directoryPath = Path.GetDirectoryName(path).Replace('\\', '/');
                if(!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
                File.WriteAllBytes(path, bytes);
                return true;
            }
            catch(System.Exception e)
            {
                Debug.LogException(e);
                return false;
            }
        }

        public virtual bool AfterSave(string path)
        {
            return true;
        }

        public virtual void PlayShutterSound()
        {
        }
    }
}
