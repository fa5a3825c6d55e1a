/*
 * Shows an image element. SetLayout applies padding, alignment and size, hides the image and
 * starts loading its texture through MenuResourceManager. Render later waits on that resource,
 * showing a loading icon in the meantime, and then reveals the image. The resource object is kept
 * and reused across layouts. OnDisable clears the texture, stops the load and unloads the
 * resource.
 */
using System.Collections;
using Assets.Scripts.Application.DesignPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify.Html {
    public class ContentImage : MonoBehaviour, IElementContent {
        [SerializeField] private HorizontalLayoutGroup layout;
        [SerializeField] private RawImage image;

        private MenuResourceManager.TextureResource resource;
        private GameObject loadingIcon;

        /// <summary>
        /// Handle of the running LoadTexture coroutine; it is stopped before a new load starts and
        /// on disable.
        /// </summary>
        private Coroutine loding;

        private void OnDisable() {
            image.texture = null;
            if (loding != null) {
                StopCoroutine(loding);
            }

            if (resource != null) {
                SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(resource);
            }
        }

        public void SetLayout(Element element) {
            layout.padding = element.attr.RectOffset();
            layout.childAlignment = element.attr.align;
            image.rectTransform.sizeDelta = element.attr.size;
            image.texture = null;
            image.enabled = false;

            if (loadingIcon != null) {
                loadingIcon.SetActive(false);
            }

            string name, path;
            // "icons/news" gives name "news" and path "icons/news". "a/b/c" splits into three
            // parts and is rejected before any load starts.
            if (element.text.Contains("/")) {
                var split = element.text.Split(new[] {'/'});
                if (split.Length != 2) {
                    Debug.LogErrorFormat("invalid image path format:{0}", element.text);
                    return;
                }

                name = split[1];
                path = element.text;
            } else {
                name = element.text;
                path = element.text;
            }

            if (resource == null) {
                resource = new MenuResourceManager.TextureResource();
            }

            resource.AssetBundleName = path;
            resource.FileName = name;

            if (loding != null) {
                StopCoroutine(loding);
            }

            loding = StartCoroutine(LoadTexture(resource));
        }

        public void Render() {
            if (resource == null) {
                return;
            }

            StartCoroutine(WaitForLoad(resource));
        }

        private IEnumerator LoadTexture(MenuResourceManager.TextureResource res) {
            yield return SingletonBehaviour<MenuResourceManager>.Instance.LoadRequestTextureResource(res);
            image.texture = res.Texture;
        }

        private IEnumerator WaitForLoad(MenuResourceManager.TextureResource res) {
            if (!res.Loading) {
                if (loadingIcon == null) {
                    loadingIcon = LoadingIcon.CreateLoadingIcon(image.transform, Vector3.zero);
                    // If no icon can be created, the coroutine stops here and the image stays
                    // disabled.
                    if (loadingIcon == null) {
                        yield break;
                    }
                } else {
                    loadingIcon.SetActive(true);
                }

                // Polls once per frame until the resource reports Loading, then hides the icon.
                while (!res.Loading) {
                    yield return YieldCache.WaitForEndOfFrame;
                }

                loadingIcon.SetActive(false);
            }

            // A zero size from the style attribute means the texture's own pixel size is used.
            if (image.rectTransform.sizeDelta == Vector2.zero) {
                image.SetNativeSize();
            }

            image.enabled = true;
        }
    }
}
