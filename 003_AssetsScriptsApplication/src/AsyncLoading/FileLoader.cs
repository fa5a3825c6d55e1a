using UnityEngine;

namespace Assets.Scripts.Application.AsyncLoading
{
    /// <summary>
    /// Base loader that acts as an already finished load with nothing in it: done, full progress,
    /// no error, and every getter returns null.
    /// </summary>
    public class FileLoader
    {
        public FileLoader()
        {
        }

        /// <summary>
        /// Проверка окончания загрузки
        /// </summary>
        public virtual bool IsDone()
        {
            return true;
        }

        /// <summary>
        /// Процесс загрузки
        /// </summary>
        public virtual float Progress()
        {
            return 1f;
        }

        /// <summary>
        /// Проверка на ошибку
        /// </summary>
        public virtual bool IsError()
        {
            return false;
        }

        /// <summary>
        /// Получаем данные файла
        /// </summary>
        public virtual byte[] GetData()
        {
            return null;
        }

        /// <summary>
        /// Получаем ассетбандл
        /// </summary>
        public virtual AssetBundle GetAssetBundle()
        {
            return null;
        }

        /// <summary>
        /// Получаем ассет
        /// </summary>
        public virtual Object GetAsset()
        {
            return null;
        }
        /// <summary>
        /// Only the grouped sub-asset loader overrides this, so other loaders return null here.
        /// </summary>
        public virtual Object[] GetAllAssets()
        {
            return null;
        }

        /// <summary>
        /// Does nothing here; only bundle loaders free anything on unload.
        /// </summary>
        public virtual void Unload()
        {
        }
    }
}
