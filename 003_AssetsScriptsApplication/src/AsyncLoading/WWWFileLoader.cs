/*
 * Downloads raw bytes from a path or URL with Unity's WWW class, starting in the constructor. It
 * reports status, progress, errors and the downloaded data through FileLoader.
 */
using UnityEngine;

namespace Assets.Scripts.Application.AsyncLoading
{
    public class WWWFileLoader : FileLoader
    {
        private WWW www;

        public WWWFileLoader(string path)
        {
            www = new WWW(path);
        }

        /// <summary>
        /// The finalizer disposes the WWW, so its resources are released only when the loader is
        /// garbage collected.
        /// </summary>
        ~WWWFileLoader()
        {
            www.Dispose();
        }

        /// <summary>
        /// Проверка окончания загрузки
        /// </summary>
        public override bool IsDone()
        {
            return www.isDone;
        }

        /// <summary>
        /// Процесс загрузки
        /// </summary>
        public override float Progress()
        {
            return www.progress;
        }

        /// <summary>
        /// Проверка на ошибку
        /// </summary>
        public override bool IsError()
        {
            return www.bytes == null || !string.IsNullOrEmpty(www.error);
        }

        public override byte[] GetData()
        {
            return www.bytes;
        }
    }
}
