/*
 * Wraps loading one named asset from an already loaded AssetBundle behind the FileLoader polling
 * interface, either as an async request or immediately. The constructor starts the load.
 * Afterwards IsDone, Progress, IsError and GetAsset read from the request when one exists, and
 * otherwise from the synchronously loaded asset.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Application.AsyncLoading
{
    public class AssetBundleAssetFileLoader : FileLoader
    {
        private AssetBundleRequest request;
        private Object asset;

        /// <summary>
        /// A null type loads by name only. With a type, the asset must also match that type.
        /// </summary>
        public AssetBundleAssetFileLoader(AssetBundle assetBundle, string inFileName, bool isAsync, Type type = null)
        {
            if (isAsync)
            {
                if (type != null)
                {
                    request = assetBundle.LoadAssetAsync(inFileName, type);
                }
                else
                {
                    request = assetBundle.LoadAssetAsync(inFileName);
                }
            }
            else
            {
                if (type != null)
                {
                    asset = assetBundle.LoadAsset(inFileName, type);
                }
                else
                {
                    asset = assetBundle.LoadAsset(inFileName);
                }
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
            // An error means no asset came back, either from the synchronous load or from the
            // request.
            return request == null ? asset == null : request.asset == null;
        }

        public override Object GetAsset()
        {
            return request == null ? asset : request.asset;
        }
    }
}
