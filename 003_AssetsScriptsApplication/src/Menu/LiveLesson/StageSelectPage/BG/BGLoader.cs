/*
 * Base for stage-select background loaders. Subclasses report their type and visibility and supply
 * preload, load and dispose. The class also provides a shared static preload routine: it keeps
 * only names not yet downloaded according to Storage, queues download requests with
 * AsyncLoadingManager, shows the download indicator, and waits for it to finish. It then emits
 * once and completes. The scroll coefficient hook does nothing unless a subclass overrides it.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Application.AsyncLoading;
    using DesignPattern;
    using Menu.Common;
    using ResourceFile;
    using UniRx;
    using UniRx.Toolkit;
    using UnityEngine;

    /// <summary>
    /// BG読込処理クラス
    /// </summary>
    public abstract class BGLoader : MonoBehaviour, IDisposable
    {
        /// <summary>
        /// BGの種類
        /// </summary>
        public abstract BGType BGType { get; }

        /// <summary>
        /// 表示フラグ
        /// </summary>
        public abstract bool IsEnable { get; set; }

        /// <summary>
        /// リソースの事前読み込み
        /// </summary>
        /// <param name="resourceId">Resource identifier.</param>
        /// <returns>PreLoad処理のためのストリーム</returns>
        public abstract IObservable<Unit> PreLoadAsObservable(long resourceId);

        /// <summary>
        /// BGの読込処理
        /// </summary>
        /// <param name="resourceId">リソースID</param>
        /// <param name="cacheLevel">cache level</param>
        /// <returns>読込処理のためのストリーム</returns>
        public abstract IObservable<Unit> LoadAsObservable(long resourceId, int cacheLevel);

        /// <summary>
        /// BGを破棄する
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// スクロール係数の設定
        /// </summary>
        /// <param name="coefficient">Coefficient.</param>
        public virtual void SetScrollCoefficient(float coefficient)
        {
        }

        /// <summary>
        /// PreLoadのCoroutine.
        /// </summary>
        /// <returns>preLoadのcoroutine</returns>
        /// <param name="observer">Observer.</param>
        /// <param name="fileNames">File names.</param>
        protected static System.Collections.IEnumerator PreLoadCoroutine(IObserver<Unit> observer, IEnumerable<string> fileNames)
        {
            // A null or empty name list completes immediately, with the same single emission as
            // when every file is already downloaded.
            if (fileNames == null || !fileNames.Any())
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
                yield break;
            }

            // ToList runs the Storage check once per name. Null or empty names are dropped here
            // because CheckNeedResourceDownload returns false for them.
            var needFileNames = fileNames.Where(CheckNeedResourceDownload).ToList();
            if (!needFileNames.Any())
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
                yield break;
            }

            foreach (var needFileName in needFileNames)
            {
                // Each request carries the AddDLIndicator option, which the indicator opened below
                // then covers while it waits.
                RequestPreloadResource(needFileName);
            }

            DLIndicatorManager.Create();
            // If Create leaves no live instance, nothing is opened and the WaitUntil below passes
            // on its first check.
            if (DLIndicatorManager.Instance)
            {
                DLIndicatorManager.Instance.Open(false, false, LoadingBarGroupController.DispMode.Downloading);
            }

            // Waiting ends when the indicator reports it is finished or when it no longer exists.
            yield return new WaitUntil(() => (!DLIndicatorManager.Instance || DLIndicatorManager.Instance.IsFinish()));

            if (DLIndicatorManager.Instance)
            {
                DLIndicatorManager.Instance.Close();
            }

            // The indicator is destroyed whether or not it could be closed, so each preload
            // creates a fresh one.
            DLIndicatorManager.Destroy();

            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        /// <summary>
        /// リソースのダウンロード需要の確認
        /// </summary>
        /// <param name="pathName">確認対象のパス名</param>
        /// <returns><c>true</c>: 要ダウンロード, <c>false</c>: 不要</returns>
        protected static bool CheckNeedResourceDownload(string pathName)
        {
            if (String.IsNullOrEmpty(pathName))
            {
                return false;
            }
            // A name counts as needing download only when Storage does not report it as already
            // downloaded.
            return !Storage.Instance.IsDownloaded(pathName);
        }

        /// <summary>
        /// リソースダウンロードのリクエストを行う
        /// </summary>
        /// <param name="pathName">対象のパス名</param>
        protected static void RequestPreloadResource(string pathName)
        {
            // The check uses the same name and options as the request below, so preloading a name
            // that is already queued adds no second request.
            if (SingletonBehaviour<AsyncLoadingManager>.Instance.IsExistRequest(pathName, null, AsyncLoadingManager.Option.OnlyGetServer | AsyncLoadingManager.Option.AddDLIndicator))
            {
                return; // リクエスト済み
            }
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(150994945
                , AsyncLoadingManager.Category.AssetBundle, pathName, null, AsyncLoadingManager.Option.OnlyGetServer | AsyncLoadingManager.Option.AddDLIndicator);
        }
    }
}
