/*
 * Drives the adventure scene for an AdventureModel. PreLoad queues the scene bundle and the
 * scenario's resources for background download. Initialize loads the imported scenarios from the
 * bundle, hands the model to the scene manager and starts the scene, and Destroy ends it and
 * clears everything loaded under CacheLevel. The model field is shared state: Destroy nulls it,
 * and Initialize and LoadScenarios recheck it after every yield, so a scene torn down mid-load
 * stops quietly.
 */
using System.Collections;
using UnityEngine;
using Assets.Scripts.Application.Adventure;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Scene
{
    public class Adventure : Base<AdventureModel>
    {
        /// <summary>キャッシュレベル</summary>
        public const int CacheLevel = 150994945;

        /// <summary>アドベンチャーモデル</summary>
        private AdventureModel model = null;

        public Adventure(State st = State.Next, string jump = null) : base(st, jump)
        {
            SetSceneName("adventure");
        }

        public override IEnumerator Initialize(AdventureModel arg)
        {
            model = arg;

            // Without a model or a scene manager the coroutine ends before anything is loaded or
            // started.
            if (model == null || SceneManager.Instance == null)
            {
                yield break;
            }

            yield return LoadScenarios();
            if (model == null)
            {
                yield break;
            }

            // 初期化処理
            yield return SceneManager.Instance.OnInitialize(model);

            if (model == null)
            {
                yield break;
            }

            // シーンを開始する
            SceneManager.Instance.StartScene(this);
        }

        public override IEnumerator Destroy()
        {
            // Clearing the model first makes any Initialize or LoadScenarios still waiting bail
            // out at its next check.
            model = null;

            if (SceneManager.Instance)
            {
                yield return SceneManager.Instance.EndScene();
            }

            // Both the requests and the loaded data filed under CacheLevel are dropped, including
            // the preloads queued by PreLoad.
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(CacheLevel);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(CacheLevel);
        }


        /// <summary>事前ダウンロードをリストする</summary>
        public override void PreLoad(AdventureModel arg)
        {
            // Preloading needs master data to look up the scenario's resource list, so nothing is
            // queued before that data is loaded.
            if (!MasterUtil.IsLoaded) return;

            if (arg == null) return;

            // シーン本体
            var assetBundleName = arg.AssetBundleName;
            if (!string.IsNullOrEmpty(assetBundleName))
            {
                PreloadRequest(assetBundleName);
            }

            // 依存シナリオ
            var scenarioId = arg.ScenarioId;
            if (!string.IsNullOrEmpty(scenarioId))
            {
                var resource = MasterUtil.GetAdventureResources(scenarioId);

                if (resource?.data != null)
                {
                    foreach (var ex in resource.data)
                    {
                        PreloadRequest(ex);
                    }
                }
            }
        }

        private void PreloadRequest(string pathName)
        {
            // Paths unknown to Storage only get a warning and are skipped, and files already
            // downloaded need no request.
            if (!Singleton<Storage>.Instance.files.ContainsKey(pathName))
            {
                UnityEngine.Debug.LogWarningFormat("{0} is not found.", pathName);
                return;
            }

            if (Singleton<Storage>.Instance.IsDownloaded(pathName))
            {
                return;
            }

            // The preload is filed under CacheLevel so Destroy can clear it, and it uses the
            // OnlyGetServer option that LoadScenarios later looks for.
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(CacheLevel, AsyncLoadingManager.Category.AssetBundle, pathName, null, AsyncLoadingManager.Option.NextScene | AsyncLoadingManager.Option.OnlyGetServer, null, null, false);
        }

        private IEnumerator LoadScenarios()
        {
            // Scenarios already set on the model are reused without touching the bundle.
            if (model == null || model.Scenarios != null)
            {
                yield break;
            }

            // A pending OnlyGetServer preload for the same bundle is cleared first, so the
            // Option.None request below is the one that delivers the scenarios.
            if (SingletonBehaviour<AsyncLoadingManager>.Instance.IsExistRequest(model.AssetBundleName, null, AsyncLoadingManager.Option.OnlyGetServer))
            {
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(model.AssetBundleName, null, AsyncLoadingManager.Option.OnlyGetServer);
            }
            
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(CacheLevel, AsyncLoadingManager.Category.AssetBundle, model.AssetBundleName, model.AssetBundleFileName, AsyncLoadingManager.Option.None, null, null, false);

            global::Utage.AdvImportScenarios scenarios = null;
            // Polls once per frame until the loaded scenarios become available or Destroy clears
            // the model.
            while (model != null && (scenarios = SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<global::Utage.AdvImportScenarios>(model.AssetBundleName, model.AssetBundleFileName)) == null)
            {
                if (model == null)
                {
                    yield break;
                }
                yield return null;
            }

            if (model == null)
            {
                yield break;
            }

            model.Scenarios = scenarios;
        }

        public override bool IsDone()
        {
            // A missing or cleared model counts as finished, so the sequence is not left waiting.
            if (model == null)
            {
                return true;
            }
            return model.IsEnd;
        }
    }
}
