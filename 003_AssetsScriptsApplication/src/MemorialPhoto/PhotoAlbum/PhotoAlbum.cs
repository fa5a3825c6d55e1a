using UnityEngine;
using System.IO;
using System;
using System.Collections;
using UniRx;

#if UNITY_UI_UGUI
using UnityEngine.UI;
#endif


namespace Assets.Scripts.Application.MemorialPhoto.PhotoAlbum
{
    
    public static class PhotoAlbum
    {
        /// <summary>
        /// JPEG形式を使うか、PNG形式を使うか選択するときに使うEnum
        /// </summary>
        public enum Format
        {
            JPEG,
            PNG,
        }

        public static IEnumerator Save(Texture2D image, string fileName, Format format, int quality, Action<bool> onFinished)
        {
            if (string.IsNullOrEmpty(fileName) || image == null)
            {
                if (onFinished != null)
                {
                    onFinished(false);
                }
                yield break;
            }
            string extension = Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(extension))
            {
                switch (format)
                {
                    case Format.JPEG:
                        extension = ".jpg";
                        break;
                    case Format.PNG:
                        extension = ".png";
                        break;
                }
                fileName += extension;
            }
            var bytes = Encode(image, format, quality);
            if (bytes == null)
            {
                if (onFinished != null)
                {
                    onFinished(false);
                }
                yield break;
            }
            yield return null;
            var path = PhotoAlbumPlatform.Instance.CreatePath(fileName);
            yield return null;
            var succeed = false;
            yield return UniRx.Observable.Start(() => PhotoAlbumPlatform.Instance.Save(path, bytes)).StartAsCoroutine((result) => succeed = result);
            if (!succeed)
            {
                if (onFinished != null)
                {
                    onFinished(false);
                }
                yield break;
            }
            succeed = PhotoAlbumPlatform.Instance.AfterSave(path);
            if (onFinished != null)
            {
                onFinished(succeed);
            }
        }

        private static byte[] Encode(Texture2D image, Format format, int quality)
        {
            if (image == null)
            {
                return null;
            }
            byte[] bytes;
            switch (format)
            {
                case Format.JPEG:
                    bytes = image.EncodeToJPG(quality);
                    break;
                case Format.PNG:
                    bytes = image.EncodeToPNG();
                    break;
                default:
                    return null;
            }
            return bytes;
        }

        #region Functions (public)

        /// <summary>
        /// シャッター音を出します。
        /// iOS端末では、サイレントモードであっても消音されません。
        /// </summary>
        public static void PlayShutterSound()
        {
            PhotoAlbumPlatform.Instance.PlayShutterSound();
        }

        #endregion
    }
}
