/*
 * Static helpers that ask the shared AsyncLoadingManager to download, load, check or drop scene
 * asset bundles under the path scenes/<name>. Each call passes int.MinValue as the first argument,
 * so loading, checking and clearing all address the same entries. Scenes listed in
 * StreamingAssetSceneNameList are never preloaded. They are loaded from the streaming assets
 * folder through a platform-specific path instead of the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Application.Scene
{
    class SceneLoad
    {
        public SceneLoad()
        {
        }

        /// <summary>
        /// 次のシーンの読み込み要求を出す(DLだけして、ロードはしない)
        /// </summary>
        /// <param name="sceneName">Scene name.</param>
        public static void RequestPreLoad(string sceneName)
        {
            if (IsLocalLoad()) {
                return;
            }

            // ストリーミングアセットフォルダにあるシーン名はプリロードしない
            if (StreamingAssetSceneNameList.Contains(sceneName)) {
                return;
            }


            const AsyncLoadingManager.Option DL_OPT = AsyncLoadingManager.Option.OnlyGetServer;
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
                int.MinValue,
                AsyncLoadingManager.Category.AssetBundle,
                MakePath(sceneName),
                null,
                DL_OPT);
        }

        /// <summary>
        /// 次のシーンの読み込み要求を出す
        /// </summary>
        /// <param name="sceneName">Scene name.</param>
        public static void RequestLoad(string sceneName)
        {
            // Streaming asset scenes are requested from the streaming assets folder; any other
            // scene is requested only when Storage lists its path, so a scene missing from Storage
            // gets no request here.
            if (IsLocalLoad()) {
                return;
            }

            // 取得パス
            string path = MakePath(sceneName);

            // 基本はサーバーから取得
            AsyncLoadingManager.Option load_opt = AsyncLoadingManager.Option.NextScene | AsyncLoadingManager.Option.Async;

            // ストリーミングアセットフォルダにあるものはそこから取得
            if (StreamingAssetSceneNameList.Contains(sceneName)) {
                load_opt |= AsyncLoadingManager.Option.FromStreamingAssets;
                // For gametitle this gives <PlatformPathName>/AssetBundle/scenes/gametitle.
                path = Path.Combine(GamePath.PlatformPathName, Path.Combine("AssetBundle", path));
                // ストリーミングアセットフォルダにあるアセットはオブジェクトを先に読み込まないいけないので
                SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
                    int.MinValue,
                    AsyncLoadingManager.Category.AssetBundle,
                    path,
                    null,
                    load_opt);
            }
            // 開発中ならバンドルフォルダから取得
            else if (Singleton<Storage>.Instance.files.ContainsKey(path)) {
                // 開発中ファイルがあれば、そちらを参照する
                SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
                        int.MinValue,
                        AsyncLoadingManager.Category.AssetBundle,
                        path,
                        null,
                        load_opt);
            }
        }

        /// <summary>
        /// 古くなったシーンを廃棄する
        /// </summary>
        /// <param name="sceneName">Scene name.</param>
        public static void Destroy(string sceneName)
        {
            if (IsLocalLoad()) {
                return;
            }

            // 取得パス
            string path = MakePath(sceneName);

            // Drops the loaded data under the same key and path that RequestLoad used.
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(int.MinValue, path);
        }

        /// <summary>
        /// 指定名のシーンが読み込み済みかどうか
        /// </summary>
        /// <param name="sceneName">Scene name.</param>
        public static bool IsLoadedNextScene(string sceneName)
        {
            if (IsLocalLoad()) {
                return true;
            }

            return (
                SingletonBehaviour<AsyncLoadingManager>.Instance.IsExistNextSceneLoadedData(int.MinValue,
                    MakePath(sceneName)));
        }

        private static string MakePath(string sceneName)
        {
            // For example, gametitle becomes scenes/gametitle; the same string is the request path
            // and the key checked in Storage.
            return "scenes/" + sceneName;
        }

        private static bool IsLocalLoad()
        {
            return false;
        }

        /// <summary>
        /// 最初からストリーミングアセットフォルダにあるシーン名
        /// </summary>
        static readonly List<string> StreamingAssetSceneNameList = new List<string>()
        {
			// 起動時に使うシーン類
			"gametitle",
        };
    }
}
