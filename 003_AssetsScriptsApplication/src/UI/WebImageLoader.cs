/*
 * Downloads an image from a URL and shows it in the attached RawImage, optionally resizing it to
 * the texture's size.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.UI
{
    [RequireComponent(typeof(RawImage))]
    public class WebImageLoader : MonoBehaviour
    {
        [SerializeField]
        private string url;

        private RawImage image;

        [SerializeField]
        private bool loadOnAwake = true;
        [SerializeField]
        private bool setNativeSizeAfterLoad = true;

        void Awake()
        {
            image = GetComponent<RawImage>();

            if (loadOnAwake)
                StartLoadImage(string.Empty);
        }

        /// <summary>
        /// A non-empty argument replaces the stored URL first; each call starts its own download
        /// coroutine.
        /// </summary>
        public void StartLoadImage(string url = "")
        {
            if (!string.IsNullOrEmpty(url))
                this.url = url;

            StartCoroutine(LoadWebImage());
        }

        IEnumerator LoadWebImage()
        {
            using (var www = new WWW(url))
            {
                // Waits until the download finishes before reading the texture.
                yield return www;
                image.texture = www.texture;

                if (setNativeSizeAfterLoad)
                    image.SetNativeSize();
            }
        }
    }
}
