/*
 * Loads a 3D background prefab from an asset bundle through AsyncLoadingManager, instantiates it
 * under Place, and switches the camera clear flags so the model shows beneath the UI.
 * LoadAsObservable runs LoadModel as a coroutine. LoadModel disposes the previous model and
 * bundle, requests the bundle, polls once per frame until the prefab is available, then places an
 * instance. ResourceName and CacheLevel record what was loaded, so Dispose can release it with the
 * same cache level. Scroll coefficients are forwarded to an optional BGScroll.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Application.AsyncLoading;
    using DesignPattern;
    using UniRx;
    using UnityEngine;
    using Util;

    /// <summary>
    /// 3DBG 読込クラス
    /// </summary>
    public class BG3DLoader : BGLoader
    {
        /// <summary>
        /// リソース名のフォーマット：{レベル＋オプション＋固有ID}
        /// (2fl_0000_0000)
        /// </summary>
        private const string ResourceNameFormat = "{0:D2}{1:D4}{2:D4}";

        /// <summary>
        /// ルートGameObject
        /// </summary>
        [SerializeField]
        private GameObject root;

        /// <summary>
        /// 配置するTransform
        /// </summary>
        [SerializeField]
        private Transform place;

        /// <summary>
        /// UIモデル描写用のカメラ
        /// </summary>
        [SerializeField]
        private Camera modelRenderingCamera;

        /// <summary>
        /// UI描写用のカメラ
        /// </summary>
        [SerializeField]
        private Camera uiRenderingCamera;

        /// <summary>
        /// スクロールコントローラ
        /// </summary>
        [SerializeField]
        private BGScroll bgScroll;

        /// <summary>
        /// ルートオブジェクト
        /// </summary>
        public GameObject Root
        {
            get { return this.root; }
        }

        /// <summary>
        ///  配置するTransform
        /// </summary>
        public Transform Place
        {
            get { return this.place; }
        }

        /// <summary>
        /// UIモデル描写用のカメラ
        /// </summary>
        public Camera ModelRenderingCamera
        {
            get { return this.modelRenderingCamera; }
        }

        /// <summary>
        /// UI描写用のカメラ
        /// </summary>
        public Camera UIRenderingCamera
        {
            get { return this.uiRenderingCamera; }
        }

        /// <summary>
        /// スクロールコントローラ
        /// </summary>
        public BGScroll BGScroll
        {
            get { return this.bgScroll; }
        }

        /// <summary>
        /// BGの種類プロパティ
        /// </summary>
        public override BGType BGType
        {
            get { return BGType.BG3D; }
        }

        /// <summary>
        /// 表示フラグプロパティ
        /// </summary>
        public override bool IsEnable
        {
            get
            {
                return this.Root.activeSelf;
            }

            set
            {
                if (this.Root.activeSelf == value)
                {
                    return;
                }

                this.Root.SetActive(value);
            }
        }

        /// <summary>
        /// モデルインスタンス
        /// </summary>
        private GameObject ModelInstance { get; set; }

        /// <summary>
        /// 今読み込んでいるBGリソースの名前
        /// </summary>
        private string ResourceName { get; set; }

        /// <summary>
        /// リソースのキャッシュ
        /// </summary>
        private int CacheLevel { get; set; }

        /// <summary>
        /// Awake処理
        /// 初期化
        /// </summary>
        private void Awake()
        {
            // Starting with no model and no name means a Dispose call before any load has nothing
            // to release.
            this.ModelInstance = null;
            this.ResourceName = null;
        }

        /// <summary>
        /// リソースの事前読み込み
        /// </summary>
        /// <param name="resourceId">Resource identifier.</param>
        /// <returns>PreLoad処理のためのストリーム</returns>
        public override IObservable<Unit> PreLoadAsObservable(long resourceId)
        {
            var resourceName = GetResourceName(resourceId);

            return Observable.FromCoroutine<Unit>(
                observer => PreLoadCoroutine(observer, new[] { resourceName }));
        }

        /// <summary>
        /// BGの読込処理
        /// </summary>
        /// <param name="resourceId">リソースID</param>
        /// <param name="cacheLevel">cache level</param>
        /// <returns>読み込み処理のためのストリーム</returns>
        public override IObservable<Unit> LoadAsObservable(long resourceId, int cacheLevel)
        {
            var resourceName = GetResourceName(resourceId);

            // Disabling this component ends the stream, and with it the subscription to the
            // loading coroutine.
            return Observable.FromCoroutine<Unit>(observer => this.LoadModel(observer, resourceName, cacheLevel))
                             .TakeUntilDisable(this);
        }

        /// <summary>
        /// アセットバンドル名を取得する.
        /// </summary>
        /// <returns>The asset bundle name.</returns>
        /// <param name="resourceId">Resource identifier.</param>
        private static string GetResourceName(long resourceId)
        {
            // The name is built with fixed values 14 and 0 and the id padded to at least four
            // digits. For example, id 25 gives "14" + "0000" + "0025" = "1400000025", and id
            // 123456 gives "140000123456".
            return string.Format(ResourceNameFormat, 14, 0, resourceId);
        }

        /// <summary>
        /// モデル読込処理
        /// </summary>
        /// <param name="observer">IObserver</param>
        /// <param name="resourceName">BG番号</param>
        /// <param name="cacheLevel">cache level</param>
        /// <returns>コルーチン</returns>
        private System.Collections.IEnumerator LoadModel(IObserver<Unit> observer, string resourceName, int cacheLevel)
        {
            // Disposing first destroys any earlier model and clears its bundle. It also sets the
            // UI camera back to a solid clear until the new model is placed.
            this.Dispose();

            // The cache level is stored before the request so that Dispose clears the loaded data
            // under the same level it was requested with.
            this.CacheLevel = cacheLevel;

            // BG番号が未設定ならエラー
            if (string.IsNullOrEmpty(resourceName))
            {
                observer.OnError(new ArgumentException("resourceName is null or empty."));
                yield break;
            }

            // アセットバンドル読込
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(this.CacheLevel, AsyncLoadingManager.Category.AssetBundle, resourceName, resourceName);

            // 読み込み終了で抜ける
            while (SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<GameObject>(resourceName, resourceName) == null)
            {
                // The coroutine checks once per frame and has no time limit. It keeps waiting
                // until the manager returns the prefab or the stream is cut off by disabling.
                yield return null;
            }

            // The prefab is fetched again here because the loop condition only tested it for null.
            var prefab = SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<GameObject>(resourceName, resourceName);

            // 読込済みデータを実体化して配置
            this.ModelInstance = Instantiate(prefab);
            // Passing false for worldPositionStays makes the position, rotation and scale set
            // below relative to Place.
            this.ModelInstance.transform.SetParent(this.Place, false);
            this.ModelInstance.transform.localPosition = Vector3.zero;
            // The instance is tilted -90 degrees about the local X axis, with zero offset and unit
            // scale.
            this.ModelInstance.transform.localRotation = Quaternion.AngleAxis(-90, Vector3.right);
            this.ModelInstance.transform.localScale = Vector3.one;
            // The whole hierarchy takes Place's layer, so the model is drawn by the cameras that
            // render that layer.
            SetLayer(this.ModelInstance.transform, this.Place.gameObject.layer);
            // ResourceName is recorded only once the instance exists. Dispose uses it to decide
            // whether to clear the bundle request and data.
            this.ResourceName = resourceName;
            // While a model is shown, the UI camera clears only depth. In Unity this keeps the
            // colour already drawn in the frame, so the model camera's picture stays visible under
            // the UI.
            this.ModelRenderingCamera.clearFlags = CameraClearFlags.SolidColor;
            this.UIRenderingCamera.clearFlags = CameraClearFlags.Depth;

            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        /// <summary>
        /// 今あるモデルを破棄
        /// </summary>
        public override void Dispose()
        {
            // 既存のモデルを破壊
            if (this.ModelInstance != null)
            {
                // Unity's Destroy takes effect at the end of the frame, so the reference is
                // cleared right away to mark the model as gone.
                Destroy(this.ModelInstance);
                this.ModelInstance = null;
            }

            // 読み込み済みのアセットバンドルを破棄
            if (!string.IsNullOrEmpty(this.ResourceName))
            {
                // The name is copied and the property cleared before calling the manager, so a
                // repeated Dispose does not release the same bundle twice.
                var resourceName = this.ResourceName;
                this.ResourceName = null;
                // The pending request is cancelled first; then the loaded data is dropped under
                // the cache level used for the request.
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(resourceName, resourceName);
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(this.CacheLevel, resourceName, resourceName);
            }

            // This runs even when nothing was loaded, so the UI camera always returns to a solid
            // clear after Dispose.
            this.UIRenderingCamera.clearFlags = CameraClearFlags.SolidColor;
        }

        /// <summary>
        /// レイヤー設定
        /// </summary>
        /// <param name="transform">Transform</param>
        /// <param name="layer">変更先のレイヤー</param>
        private static void SetLayer(Transform transform, int layer)
        {
            transform.gameObject.layer = layer;

            // Iterating a Transform visits its direct children; the recursion reaches every
            // descendant.
            foreach (Transform t in transform)
            {
                SetLayer(t, layer);
            }
        }

        /// <summary>
        /// スクロール係数の設定
        /// </summary>
        /// <param name="coefficient">Coefficient.</param>
        public override void SetScrollCoefficient(float coefficient)
        {
            // Unity's bool conversion skips the call when no BGScroll is assigned or it has been
            // destroyed.
            if (this.BGScroll)
            {
                this.BGScroll.ScrollCoefficient = coefficient;
            }
        }
    }
}
