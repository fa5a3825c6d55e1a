/*
 * Loads a 2D background texture into a RawImage and implements the BGLoader preload, load and
 * dispose contract for it. The resource name is simply the resource id in decimal. Loading first
 * releases the previous texture. ImageLoadUtil then performs the load, and its callback stores the
 * returned TextureResource so that Dispose can later hand it back to MenuResourceManager.
 * Visibility is switched through the root object.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG
{
    using System;
    using DesignPattern;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;

    /// <summary>
    /// 2DBGのロード
    /// </summary>
    public class BG2DLoader : BGLoader
    {
        [SerializeField]
        private GameObject root;

        [SerializeField]
        private RawImage target;

        public GameObject Root
        {
            get { return this.root; }
        }

        public RawImage Target
        {
            get { return this.target; }
        }

        public override BGType BGType
        {
            get { return BGType.BG2D; }
        }

        public override bool IsEnable
        {
            get
            {
                return this.Root.activeSelf;
            }

            set
            {
                // SetActive is skipped when the state already matches, so repeated assignments
                // cause no activation work.
                if (this.Root.activeSelf == value)
                {
                    return;
                }

                this.Root.SetActive(value);
            }
        }

        /// <summary>
        /// Gets or sets the texture resource.
        /// </summary>
        /// <value>The texture resource.</value>
        private MenuResourceManager.TextureResource TextureResource { get; set; }

        /// <summary>
        /// PreLoadAsObservableメソッド.
        /// </summary>
        /// <returns>IObservable</returns>
        /// <param name="resourceId">Resource identifier.</param>
        public override IObservable<Unit> PreLoadAsObservable(long resourceId)
        {
            // The name is the plain decimal id, for example 1234 becomes "1234", which differs
            // from the padded names built by BG3DLoader.
            var resourceName = resourceId.ToString();
            return Observable.FromCoroutine<Unit>(
                observer => PreLoadCoroutine(observer, new[] { resourceName }));
        }

        /// <summary>
        /// LoadAsObservableメソッド.
        /// </summary>
        /// <returns>IObservable</returns>
        /// <param name="resourceId">Resource identifier.</param>
        /// <param name="cacheLevel">cache level</param>
        public override IObservable<Unit> LoadAsObservable(long resourceId, int cacheLevel)
        {
            var resourceName = resourceId.ToString();

            return Observable.Create<Unit>(
                observer =>
                {
                    // The previous image is cleared and its texture released before the new
                    // request starts, so at most one texture is held.
                    this.Dispose();
                    ImageLoadUtil.Load(
                        this.Target,
                        resourceName,
                        resourceName,
                        textureResource =>
                        {
                            this.TextureResource = textureResource;

                            // The stream emits once and completes only when ImageLoadUtil calls
                            // back; until that happens, subscribers keep waiting.
                            observer.OnNext(Unit.Default);
                            observer.OnCompleted();
                        },
                        true,
                        true,
                        cacheLevel);
                    // The returned disposable does nothing, so unsubscribing does not stop the
                    // image request. TakeUntilDisable ends the stream for subscribers when this
                    // component is disabled.
                    return Disposable.Empty;
                })
            .TakeUntilDisable(this);
        }

        /// <summary>
        /// Dispose実行
        /// </summary>
        public override void Dispose()
        {
            if (this.Target != null)
            {
                // The RawImage is emptied and hidden so that the released texture is no longer
                // displayed.
                this.Target.texture = null;
                this.Target.enabled = false;
            }

            if (this.TextureResource != null)
            {
                // The texture is returned through the manager and the property is cleared, so a
                // second Dispose call skips the release.
                SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(this.TextureResource);
                this.TextureResource = null;
            }
        }
    }
}
