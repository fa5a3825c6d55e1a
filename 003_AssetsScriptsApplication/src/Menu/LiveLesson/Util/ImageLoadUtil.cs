/*
 * Loads a texture from an asset bundle into a RawImage. It blanks and hides the image, optionally
 * shows a loading icon, then runs a coroutine that checks the bundle is present in Storage and
 * requests the texture from MenuResourceManager. On success it assigns the texture, shows the
 * image and calls onComplete. It also arranges for the resource to be unloaded when the image's
 * texture next becomes null or the image is destroyed. Disabling the target's GameObject mid-load
 * ends the subscription.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.Util
{
    public static class ImageLoadUtil
    {
        /// <summary>
        /// Used when the caller passes no cache level.
        /// </summary>
        private const int CacheLevel = 152043521;

        public static void Load(
            RawImage target,
            string fileName,
            string assetBundleName,
            Action<MenuResourceManager.TextureResource> onComplete = null,
            bool isRequireLoadingIcon = true,
            bool isSync = true,
            int cacheLevel = CacheLevel)
        {
            // 画像の差し替わるときのちらつき防止
            var pivot = new Vector2(0.5f, 0.5f) - target.rectTransform.pivot;
            // Offset from the pivot to the rect's centre, for the loading icon. With pivot (0,0)
            // on a 200x100 rect, the difference is (0.5,0.5) and the offset is (100,50).
            var adjust = new Vector2(
                target.rectTransform.rect.width*pivot.x,
                target.rectTransform.rect.height*pivot.y);
            var loadingIcon = isRequireLoadingIcon
                ? LoadingIcon.CreateLoadingIcon(target.transform, adjust)
                : null;
            // Setting the texture to null here also fires the unload watcher from an earlier Load
            // on the same image, which releases that earlier resource.
            target.texture = null;
            target.enabled = false;

            // The same object is filled by the coroutine's request and later used as the unload
            // key, so both unload paths release exactly this request.
            var textureResource = new MenuResourceManager.TextureResource()
            {
                FileName = fileName,
                AssetBundleName = assetBundleName,
                // 画像のキャッシュレベルはバンドル毎に特に指定がなければ
                // シーン毎に分けていたのを全部TopPageCacheにキャッシュするように統合
                CacheLevel = cacheLevel,
                // ローカルの画像を読み込むため同期ロード可
                Option = isSync ? AsyncLoadingManager.Option.None : AsyncLoadingManager.Option.Async
            };

            // 画像のロード処理
            Observable.FromCoroutine<MenuResourceManager.TextureResource>(observer => LoadCoroutine(observer, textureResource))
                .TakeUntilDisable(target.gameObject).Subscribe(onNext: texResource =>
                {
                    // 取得した画像をRawImageにセット
                    target.texture = texResource.Texture;
                    target.enabled = true;

                    // RowImageは２つのオブジェクトで使い回しをしているので
                    // オブジェクトの使い回し時にRawImageのtextureがnullの場合に
                    // キャッシュのunloadをするようにしてPrefabをdestroyしなくてもキャッシュが削除されるようにした
                    target.ObserveEveryValueChanged(image => image.texture).
                        First(texture => texture == null)
                        .Subscribe(texture =>
                        {
                            // First completes after the first null, so this unload runs at most
                            // once per load.
                            MenuResourceManager.Instance.UnloadTexResource(textureResource);
                        }).AddTo(target.gameObject);

                    // 複数遷移するとAllUnloadが何重にも呼ばれるのでどうなってるのか不安なので
                    // 一応オブジェクト自体が削除された際にもunloadするように処理追加
                    // MonoBehaviourの寿命とかぶるかもしれないですがどっちも呼ばれる分には安全
                    target.OnDestroyAsObservable().Subscribe(_ => 
                    {
                        MenuResourceManager.Instance.UnloadTexResource(textureResource);
                    });

                    // Onコンプリート指定があったら実行
                    if (onComplete != null)
                    {
                        // onComplete gets the resource object, not the texture, and runs only on
                        // success.
                        onComplete(textureResource);
                    }
                }, onError: e =>
                {
                    // A missing bundle or a failed load only logs. The image stays disabled and
                    // onComplete is not called.
                    Debug.LogWarning(e.Message);
                    if (loadingIcon != null)
                    {
                        UnityEngine.Object.Destroy(loadingIcon);
                    }
                }, onCompleted: () =>
                {
                    // Runs after OnNext on success, and also when TakeUntilDisable ends the load
                    // early, so the icon is removed in both cases.
                    if (loadingIcon != null)
                    {
                        UnityEngine.Object.Destroy(loadingIcon);
                    }
                });
        }

        private static IEnumerator LoadCoroutine(
            IObserver<MenuResourceManager.TextureResource> observer,
            MenuResourceManager.TextureResource textureResouece)
        {
            // Checks the bundle name is present in Storage's file table before any request is
            // made; otherwise the error path runs.
            if (!Singleton<Storage>.Instance.files.ContainsKey(
                    textureResouece.AssetBundleName))
            {
                observer.OnError(new System.Exception(
                    string.Format("{0} is not found.", textureResouece.AssetBundleName)));
                yield break;
            }

            // Waits on the manager's request, then emits the same resource object it filled and
            // completes.
            yield return MenuResourceManager.Instance.LoadRequestTextureResource(textureResouece);
            observer.OnNext(textureResouece);
            observer.OnCompleted();
        }
    }
}
