/*
 * Creates an AssetBundle from a byte array or a file path, either synchronously or through an
 * AssetBundleCreateRequest, and exposes it through FileLoader. Each constructor sets exactly one
 * of request or assetBundle, and every method branches on whether request is null to choose its
 * source. Unload releases the bundle together with all objects loaded from it.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Assets.Scripts.Application.AsyncLoading
{
    public class AssetBundleFileLoader : FileLoader
    {
        /// <summary>
        /// Set only for async loads. A non-null value is what marks the loader as asynchronous.
        /// </summary>
        private AssetBundleCreateRequest request;
        private AssetBundle assetBundle;

        public AssetBundleFileLoader(byte[] bytes, bool isAsync)
        {
            if (isAsync)
            {
                request = AssetBundle.LoadFromMemoryAsync(bytes);
            }
            else
            {
                assetBundle = AssetBundle.LoadFromMemory(bytes);
            }
        }

        public AssetBundleFileLoader(string path, bool isAsync)
        {
            if (isAsync)
            {
                request = AssetBundle.LoadFromFileAsync(path);
            }
            else
            {
                assetBundle = AssetBundle.LoadFromFile(path);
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
            return request == null ? assetBundle == null : request.assetBundle == null;
        }

        public override AssetBundle GetAssetBundle()
        {
            return request == null ? assetBundle : request.assetBundle;
        }

        public override void Unload()
        {
            // Unload expects a successful load. When IsError is true, the bundle reference used
            // here is null.
            if (request != null)
            {
                request.assetBundle.Unload(true);
            }
            else
            {
                assetBundle.Unload(true);
            }
        }
    }
}
