/*
 * Shows a member's picture in a RawImage once its texture is available. Setup cancels any earlier
 * load and hides and clears the image. It then starts a load that polls the menu resource manager
 * every 0.2 seconds until a texture comes back, and fetches that texture once more on the main
 * thread to assign it. The resource id comes from MasterUtil.GetHomeMemberPicture using the member
 * id; if that returns null, a warning is logged and the image stays hidden.
 */
using System;
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// 選択した推しメンの絵姿を表示するクラス。
    /// </summary>
    public class OshimenPictureDisplay : MonoBehaviour
    {
        [SerializeField]
        private RawImage image;

        /// <summary>
        /// Subscription for the latest Setup; disposing it stops an unfinished poll, so an older
        /// load cannot replace a newer picture.
        /// </summary>
        private System.IDisposable currentTask;

        public void Setup(long memberId, PictureId pictureId)
        {
            if (currentTask != null)
            {
                currentTask.Dispose();
            }

            // 新たな画像の読み込みが完了するまでは表示を隠す。
            if (image != null)
            {
                image.enabled = false;
                image.texture = null;
            }

            currentTask = LoadTextureAsync(memberId, pictureId).Subscribe(
                texture =>
                {
                    // A null texture keeps the image hidden rather than showing an empty RawImage.
                    if (texture == null)
                    {
                        if (image != null)
                        {
                            image.enabled = false;
                            image.texture = null;
                        }
                    }
                    else
                    {
                        if (image != null)
                        {
                            image.texture = texture;
                            image.enabled = true;
                        }
                    }
                }).AddTo(this);
        }

        /// <summary>
        /// The lookup uses only memberId; pictureId appears only in the warning text.
        /// </summary>
        private static IObservable<Texture2D> LoadTextureAsync(long memberId, PictureId pictureId)
        {
            var picture = MasterUtil.GetHomeMemberPicture(memberId);
            if (picture == null)
            {
                Debug.LogWarning(string.Format("Member picture (picture_id={0}) is not found.", pictureId));
                // Never neither emits nor completes, so the image stays hidden until the next
                // Setup disposes this.
                return Observable.Never<Texture2D>();
            }

            return LoadTextureAsync(memberId, picture.resource_id);
        }

        private static IObservable<Texture2D> LoadTextureAsync(long memberId, long resourceId)
        {
            // FromCoroutine emits once, when the polling coroutine ends; Select then fetches the
            // texture again, because the coroutine cannot return it.
            return Observable.FromCoroutine(() => LoadTextureAsyncCoroutine(memberId, resourceId))
                .ObserveOnMainThread()
                .Select(_ => TryLoadTextureSync(memberId, resourceId));
        }

        // リソースを非同期で読み込む。
        private static IEnumerator LoadTextureAsyncCoroutine(long memberId, long resourceId)
        {
            // There is no timeout: polling continues until a texture is returned or the
            // subscription is disposed.
            while (true)
            {
                var texture = TryLoadTextureSync(memberId, resourceId);
                if (texture == null)
                {
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    break;
                }
            }
        }

        private static Texture2D TryLoadTextureSync(long memberId, long resourceId)
        {
            // The as cast yields null for a resource that is not a Texture2D, which keeps the poll
            // waiting.
            var texture = SingletonBehaviour<MenuResourceManager>.Instance.RequestLoadCommonTextureResource(
                MenuResourceManager.ResourceCategory.Character, memberId, resourceId) as Texture2D;
            return texture;
        }
    }
}
