/*
 * Once the scene starts, a coroutine asks the async loader for every asset bundle named in the
 * storage's file list that IsDownloaded reports missing, waits on the loader, then sets IsDone;
 * Awake and OnDestroy keep the static Instance.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;

namespace Assets.Scripts.Application.Menu.BatchDownload
{
    /// <summary>
    /// The batch download screen: downloads every asset of the resource list that is not on the
    /// device yet, and is done once they all are.
    /// </summary>
    public class BatchDownloadSceneManager : ManagerBase
    {
        public static BatchDownloadSceneManager Instance { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            // Clears only its own reference, so destroying an older manager does not unset a newer
            // one whose Awake already ran.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public override void StartScene(Scene.Base scene)
        {
            base.StartScene(scene);
            StartCoroutine(DownloadAll());
        }

        private IEnumerator DownloadAll()
        {
            var storage = Singleton<Storage>.Instance;
            var loader = SingletonBehaviour<AsyncLoadingManager>.Instance;
            // ToList fixes the filtered names first, so the requests run over a set list rather
            // than a live query on files.
            foreach (var name in storage.files.Keys.Where(name => !storage.IsDownloaded(name)).ToList())
            {
                loader.Request(int.MinValue, AsyncLoadingManager.Category.AssetBundle, name, null,
                    AsyncLoadingManager.Option.OnlyGetServer | AsyncLoadingManager.Option.AddDLIndicator);
            }
            yield return loader.IsFinishLoading();
            IsDone = true;
        }
    }
}
