/*
 * Displays one photo under a parent RectTransform and turns drag, select and zoom input from the
 * MoveAndSelect and Zoom components into position and scale changes. Initialize must run first: it
 * sets the starting scale and position, reparents the transform, scales the zoom limits, registers
 * listeners and starts a coroutine that polls AsyncLoadingManager for the texture. Listeners share
 * SceneController.CurrentController: selecting or zooming claims it, and drags are applied only
 * while this instance holds it. Every position change passes through ClampPos, which bounds it by
 * the parent rect and the scaled image size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.MemorialPhoto.Gesture;

namespace Assets.Scripts.Application.MemorialPhoto
{
    /// <summary>
    /// インスタレーションコンテンツにおいて、ユーザーが操作するコントローラクラス
    /// </summary>
    [RequireComponent(typeof(MoveAndSelect))]
    public class ModelController : MonoBehaviour
    {
        /// <summary>縮小倍率の下限 </summary>
        public float ZoomMin { get { return zoomMin; } }
        /// <summary>拡大倍率の上限 </summary>
        public float ZoomMax { get { return zoomMax; } }

        /// <summary>モデル画像の描画に使用するRawImage </summary>
        [SerializeField]
        private RawImage modelImage;

        /// <summary>ズームの管理に使用するZoomコンポーネント </summary>
        [SerializeField]
        private Zoom zoom;
        /// <summary>移動と選択の管理に使用するMoveAndSelectコンポーネント </summary>
        [SerializeField]
        private MoveAndSelect moveAndSelect;
        /// <summary>
        /// Every scale and position operation works on this transform, so it must be assigned in
        /// the inspector.
        /// </summary>
        [SerializeField]
        private RectTransform _cachedTransform;
        /// <summary>縮小倍率の下限 </summary>
        [SerializeField]
        [Range(0.0f, 512.0f)]
        private float zoomMin = 0.5f;
        /// <summary>拡大倍率の上限 </summary>
        [SerializeField]
        [Range(0.0f, 512.0f)]
        private float zoomMax = 128.0f;

        /// <summary>初期表示時のズーム倍率</summary>
        [SerializeField]
        [Range(0.0f, 10.0f)]
        private float defaultZoom = 1.50f;

        /// <summary>
        /// 操作対象のModelImageの倍率。 
        /// 下限値はZoomMin、上限値はZoomMaxで制限される
        /// </summary>
        public float Scale
        {
            get
            {
                // Only x is read, because the setter always writes the same value to x and y.
                return CachedTransform.localScale.x;
            }
            set
            {
                //ズームの倍率にクランプをかける
                var vecter = Mathf.Clamp(value, ZoomMin, ZoomMax);
                // z stays 1 so the UI image scales only in the plane; with limits 0.5 to 128, a
                // value of 200 becomes 128.
                CachedTransform.localScale = new Vector3(vecter, vecter, 1.0f);
            }
        }

        /// <summary>
        /// 操作対象のModelImage
        /// </summary>
        public RawImage ModelImage
        {
            get
            {
                return modelImage;
            }
        }

        public SceneController SceneController { get; private set; }
        public RectTransform CachedTransform { get { return _cachedTransform; } }

        private RectTransform parentTransform;

        /// <summary>
        /// 初期化処理。SceneControllerでしか呼ばれないので、public
        /// </summary>
        /// <param name="sceneController"></param>
        /// <param name="resourceId"></param>
        /// <param name="position"></param>
        /// <param name="scale"></param>
        /// <param name="parent"></param>
        /// <param name="renderOrder"></param>
        public void Initialize(SceneController sceneController, long resourceId, Vector3 position, float scale, RectTransform parent, int renderOrder = 0)
        {
            // With a null scene controller nothing is set up: no listeners, no parent and no
            // texture load.
            if (sceneController == null)
            {
                return;
            }
            //Sceneからコントローラに割り当て
            SceneController = sceneController;

            //写真の拡大状態の初期化
            Scale = scale * defaultZoom;

            //コントローラの初期化
            CachedTransform.anchoredPosition3D = position;
            CachedTransform.localRotation = Quaternion.identity;
            // Passing false keeps the local position and rotation set just above, instead of
            // preserving world placement.
            CachedTransform.SetParent(parent, false);
            parentTransform = parent;
            // The limits are multiplied after Scale was already clamped by the unscaled limits;
            // with scale 2 they become 1 to 256, and repeated Initialize calls would multiply them
            // again.
            zoomMin *= scale;
            zoomMax *= scale;

            //コントローラの操作初期化
            moveAndSelect.Initialize(this, CachedTransform, SceneController.TargetCamera);
            // Drags are ignored unless this is the current controller, which a select or zoom
            // makes it.
            moveAndSelect.OnMoveEvent.AddListener((v) =>
            {
                if (this != SceneController.CurrentController)
                {
                    return;
                }

                AddPosition(v);
            });
            moveAndSelect.OnSelectEvent.AddListener(() =>
            {
                SceneController.CurrentController = this;
            });
            zoom.Initialize(this, CachedTransform, SceneController.TargetCamera);
            zoom.OnZoomEvent.AddListener((c, zoom) =>
            {
                SceneController.CurrentController = this;

                // Shrinking is skipped once already at the minimum, so the position nudge below is
                // not applied either.
                if ((zoom < 0.0f) && (Scale <= ZoomMin))
                {
                    return;
                }
                Scale += zoom;
                // Zooming in keeps the position; zooming out moves the image up by zoom times 500,
                // so zoom -0.1 adds 50 to y before clamping.
                if (zoom > 0)
                    return;
                var toY = this.CachedTransform.anchoredPosition.y - zoom * 500;
                CachedTransform.anchoredPosition = ClampPos(new Vector2(CachedTransform.anchoredPosition.x, toY));
            });

            //画像の読み込み
            if (modelImage != null)
            {
                StartCoroutine(LoadTexture(resourceId));
            }
        }

        /// <summary>読み込みの終わったTexture2Dをインスタンス化する </summary>
        /// <param name="resourceId">コンテンツで使用するリソースのID</param>
        /// <returns></returns>
        private IEnumerator LoadTexture(long resourceId)
        {
            modelImage.enabled = false;
            var resourceIdStr = resourceId.ToString();

            // Both keys are the resource id string, and GetData below uses the same pair.
            AsyncLoadingManager.Instance.Request(
                70100,
                AsyncLoadingManager.Category.AssetBundle,
                resourceIdStr, resourceIdStr, AsyncLoadingManager.Option.None);

            // Polls once per frame until data arrives; a loaded object that is not a Texture ends
            // the loop with the image left disabled.
            while (true)
            {
                var unityObject = AsyncLoadingManager.Instance.GetData<Object>(resourceIdStr, resourceIdStr);
                if (unityObject == null)
                {
                    yield return null;
                    continue;
                }
                if (unityObject is Texture)
                {
                    var tex = unityObject as Texture;
                    modelImage.texture = tex as Texture;
                    modelImage.enabled = true;

                    // The id is registered with MemorialPhotoManager only when a texture was
                    // actually shown.
                    MemorialPhotoManager.Instance.AddTexture(resourceId);
                }
                break;
            }
        }

        public void AddPosition(Vector2 v)
        {
            CachedTransform.anchoredPosition = ClampPos(CachedTransform.anchoredPosition + v);
        }

        private Vector2 ClampPos(Vector2 pos)
        {
            var rect = parentTransform.rect;
            var size = CachedTransform.rect.size;
            size = Vector2.Scale(size, CachedTransform.localScale);

            // Example: parent width 1000 and image 200 by 300 at scale 2 give x within ±670 and y
            // within -570 to 0, so y can never go above the anchor.
            var min = new Vector2(rect.size.x / 2 + size.x / 2 - 30, size.y - 30);

            return new Vector2(
                Mathf.Clamp(pos.x, -min.x, min.x),
                Mathf.Clamp(pos.y, -min.y, 0)
                );
        }
    }
}
