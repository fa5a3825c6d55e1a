/*
 * Loads a texture as content through the menu resource manager and reports it through an
 * observable. The first load creates a TextureResource from the subclass's file and asset bundle
 * names and the given cache level. It then runs a coroutine that checks the bundle exists in
 * storage, waits for the manager to load it and emits the resource, which is mapped to its
 * texture. Later calls reuse the held resource, and Dispose clears it and asks the manager to
 * unload it.
 */
using System;
using System.Collections;
using UnityEngine;
using UniRx;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
	public abstract class Texture2DContentsBase : IContents, ILoadingContents, IDisposable
    {
        protected MenuResourceManager.TextureResource TextureResource { get; private set; }

        public virtual bool IsLoading
        {
            // Counts as loaded only once a resource exists and its texture is set.
            get { return TextureResource == null || TextureResource.Texture == null; }
        }

        public virtual IObservable<UnityEngine.Object> OnLoadContentsObservable(int cacheLevel = 0)
        {
            // ロード状態の場合
            if (TextureResource != null)
            {
                // When a resource already exists, this emits its current Texture synchronously.
                // That texture can still be null if the first load has not finished.
                return Observable.Create<UnityEngine.Object>(observer =>
                {
                    if (TextureResource != null)
                    {
                        observer.OnNext(TextureResource.Texture);
                        observer.OnCompleted();
                    }
                    else
                    {
                        observer.OnError(new NullReferenceException());
                    }
                    return Disposable.Create(()=> { });
                });
            }

            return OnLoadTextureResourceAsObservable(cacheLevel)
                .Select(texResource => texResource.Texture);
        }

        public virtual UnityEngine.Object Contents
        {
            get {
                if (TextureResource != null)
                {
                    return TextureResource.Texture;
                }
                return null;
            }
        }
        /// <summary>
        /// ロード対象のファイルネームを取得
        /// </summary>
        protected abstract string FileName { get; }

        /// <summary>
        /// ロード対象のアセットバンドルネームを取得
        /// </summary>
        protected abstract string AssetBundleName { get; }

        protected IObservable<MenuResourceManager.TextureResource> OnLoadTextureResourceAsObservable(int cacheLevel)
        {
            // The resource is created once, so its cache level comes from the first call only.
            if (TextureResource == null)
            {
                TextureResource = new MenuResourceManager.TextureResource()
                {
                    FileName = FileName,
                    AssetBundleName = AssetBundleName,
                    CacheLevel = cacheLevel
                };
            }

            // UniRx FromCoroutine starts the coroutine on each subscription.
            return Observable.FromCoroutine<MenuResourceManager.TextureResource>(observer => LoadCoroutine(observer, TextureResource));
        }

        /// <summary>
        /// Static, so the coroutine works only on the resource it is given.
        /// </summary>
        static IEnumerator LoadCoroutine(IObserver<MenuResourceManager.TextureResource> observer, MenuResourceManager.TextureResource textureResouece)
        {
			// ファイルが存在しない場合は何もしない
			if (!Singleton<Storage>.Instance.files.ContainsKey(textureResouece.AssetBundleName))
			{
                // A missing bundle ends the stream with an error and loads nothing, while
                // TextureResource stays set.
                observer.OnError(new System.Exception(string.Format("{0} is not found.", textureResouece.AssetBundleName)));
                yield break;
			}

            yield return MenuResourceManager.Instance.LoadRequestTextureResource(textureResouece);

            observer.OnNext(textureResouece);
            observer.OnCompleted();
        }


        public virtual void Dispose()
        {
            if (TextureResource != null)
            {
                // The field is cleared before unloading, so IsLoading and Contents report nothing
                // during and after the unload.
                MenuResourceManager.TextureResource textureResouce = TextureResource;
                TextureResource = null;
				MenuResourceManager.Instance.UnloadTexResource(textureResouce);
            }
        }
    }
}
