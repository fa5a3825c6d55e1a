/*
 * Loads one named asset together with its sub-assets from an AssetBundle, synchronously or through
 * an AssetBundleRequest, and exposes them through FileLoader. GetAllAssets returns the whole
 * array, while GetAsset picks the entry whose name equals the requested file name.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.AsyncLoading
{
    public class AssetBundleAssetWithSubAssetsFileLoader : FileLoader
    {
        /// <summary>
        /// Kept so GetAsset can find the main asset among the returned sub-assets by name.
        /// </summary>
        string inFileName;
        private AssetBundleRequest request;
        private Object[] allAssets;

        public AssetBundleAssetWithSubAssetsFileLoader(AssetBundle assetBundle, string a_inFileName,
            bool isAsync)
        {
            inFileName = a_inFileName;
            if (isAsync)
            {
                request = assetBundle.LoadAssetWithSubAssetsAsync(inFileName);
            }
            else
            {
                allAssets = assetBundle.LoadAssetWithSubAssets(inFileName);
            }
        }

        /// <summary>
        /// Проверка окончания загрузки
        /// </summary>
        public override bool IsDone()
        {
            return request == null || request.isDone;
        }

        /// <summary>
        /// Процесс загрузки
        /// </summary>
        public override float Progress()
        {
            return request == null ? 1f : request.progress;
        }

        /// <summary>
        /// Проверка на ошибку
        /// </summary>
        public override bool IsError()
        {
            return request == null ? allAssets == null : request.allAssets == null;
        }

        public override Object GetAsset()
        {
            // First throws if no returned object has exactly this name, and a null array from a
            // failed load throws too, so IsError should be false before calling.
            return request == null
                ? allAssets.First(d => d.name == inFileName)
                : request.allAssets.First(d => d.name == inFileName);
        }

        public override Object[] GetAllAssets()
        {
            return request == null ? allAssets : request.allAssets;
        }
    }
}
