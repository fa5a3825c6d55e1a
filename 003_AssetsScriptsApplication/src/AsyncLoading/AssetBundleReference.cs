/*
 * Keeps a reference count for each AssetBundle by name and unloads bundles whose count has reached
 * zero, but only after a short quiet period. Add and Remove adjust the counts. Remove raises a
 * pending-clear flag when a count lands on zero. The coroutine started by Initialize checks each
 * frame for that flag while AsyncLoadingManager has no pending requests, then calls
 * ClearUnusedData to unload every zero-count bundle. Initialize must run once, or nothing is ever
 * unloaded automatically.
 */
namespace Assets.Scripts.Application.AsyncLoading
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Assets.Scripts.Application.DesignPattern;
    using UnityEngine;
    using UnityEngine.Profiling;

    /// <summary>
    /// AssetBundleの参照カウントを管理するクラス.
    /// AssetBundle間の依存関係を持っているため,それを考慮したうえで参照管理を行う.
    /// </summary>
    internal class AssetBundleReference : SingletonBehaviour<AssetBundleReference>
    {
        /// <summary>
        /// 参照カウントが0になってからアンロードされるまでのフレーム数.
        /// 次に使う機会が訪れてもよいように一定時間AssetBundleを保持する.
        /// </summary>
        private const int UnloadInterval = 3;

        /// <summary>
        /// Entries are Data class instances, so changing referenceCount on a fetched entry updates
        /// the stored one.
        /// </summary>
        private Dictionary<string, Data> list = new Dictionary<string, Data>();
        /// <summary>
        /// Holds the same names as list, in insertion order, so ClearUnusedData can walk and delete
        /// entries by index.
        /// </summary>
        private IList<string> keys = new List<string>();

        /// <summary>
        /// AssetBundleの不要アンロードが必要かどうかのフラグ.
        /// </summary>
        private bool isRequestClearUnused = false;

        /// <summary>
        /// AssetBundleのアンロードを待機するためのカウント.
        /// </summary>
        private int deleteWaitCount = 0;

        /// <summary>
        /// 初期化.
        /// </summary>
        public void Initialize()
        {
            this.StartCoroutine(this.UpdateCoroutine());
        }

        /// <summary>
        /// 参照リストにAssetBundleを追加する.
        /// </summary>
        /// <param name="a_bundleName">AssetBundle名.</param>
        /// <param name="a_assetBundle">AssetBundle情報.</param>
        public void Add(string a_bundleName, AssetBundle a_assetBundle)
        {
            if (this.list.ContainsKey(a_bundleName))
            {
                // An existing name only gains a count; the passed bundle is ignored and the stored
                // one stays.
                Data bundle = this.list[a_bundleName];
                bundle.referenceCount++;
            }
            else
            {
                this.list.Add(a_bundleName, new Data(a_assetBundle, 1));
                this.keys.Add(a_bundleName);
            }
        }

        /// <summary>
        /// 参照リストからAssetBundleを削除する.
        /// </summary>
        /// <param name="bundleName">AssetBundle名.</param>
        /// <param name="subReferenceCount">参照リストから減らしたいAssetBundleの数, 0になれば参照リストから削除される.</param>
        public void Remove(string bundleName, int subReferenceCount = 1)
        {
            if (this.list.ContainsKey(bundleName))
            {
                Data bundle = this.list[bundleName];
                // Only a count that lands exactly on 0 sets the flag below; unloading is left to
                // the coroutine, never done here.
                bundle.referenceCount -= subReferenceCount;
                this.Trace(bundleName + ":" + bundle.referenceCount.ToString());

                // 参照カウンタが0だったら,暗黙的に何かが参照している場合があるため, 言ったん削除予約をだしておき確実に参照されていないことを確認しアンロードする
                if (bundle.referenceCount == 0)
                {
                    this.isRequestClearUnused = true;
                }
            }
        }

        /// <summary>
        /// 参照リストからAssetBundleを削除する.
        /// </summary>
        /// <param name="assetBundle">AssetBundle.</param>
        /// <param name="subReferenceCount">参照リストから減らしたいAssetBundleの数, 0になれば参照リストから削除される.</param>
        public void Remove(AssetBundle assetBundle, int subReferenceCount = 1)
        {
            // This is a linear search by bundle instance; when nothing matches, FirstOrDefault
            // returns a default pair whose Key is null.
            KeyValuePair<string, Data> pair = this.list.FirstOrDefault(d => d.Value.assetBundle == assetBundle);
            if (pair.Key != null)
            {
                this.Remove(pair.Key, subReferenceCount);
            }
        }

        /// <summary>
        /// AssetBundleを参照リストから取得する.
        /// </summary>
        /// <param name="bundleName">AssetBundle名.</param>
        /// <param name="isIgnoreReferenceCount">参照カウントを無視するかどうか.</param>
        /// <returns>AssetBundle.</returns>
        public AssetBundle Get(string bundleName, bool isIgnoreReferenceCount = false)
        {
            // A zero-count bundle still waiting to be unloaded is returned only when
            // isIgnoreReferenceCount is true; unknown names give null.
            return this.list.ContainsKey(bundleName) && (isIgnoreReferenceCount || this.list[bundleName].referenceCount > 0) ? this.list[bundleName].assetBundle : null;
        }

        /// <summary>
        /// 格納されているAssetBundleの参照カウントを取得する.
        /// </summary>
        /// <param name="bundleName">AssetBundle名.</param>
        /// <returns>参照カウント.</returns>
        public int GetReferenceCount(string bundleName)
        {
            return this.list.ContainsKey(bundleName) ? this.list[bundleName].referenceCount : 0;
        }

        /// <summary>
        /// 参照リスト内で参照カウントが0のAssetBundleすべてをアンロードする.
        /// </summary>
        public void ClearUnusedData()
        {
            // Walking backwards keeps RemoveAt from shifting keys that have not been visited yet.
            for (int i = this.keys.Count - 1; i >= 0; i--)
            {
                string key = this.keys[i];
                Data bundle = this.list[key];
                {
                    if (bundle.referenceCount != 0)
                    {
                        continue;
                    }

                    // Unload(false) frees the bundle but leaves already-loaded assets from it
                    // alive.
                    bundle.assetBundle.Unload(false);
                    this.list.Remove(key);
                    this.keys.RemoveAt(i);

                    // The trace is skipped while the Unity profiler is enabled.
                    if (!Profiler.enabled)
                    {
                        this.Trace("AssetBundle Unload " + key);
                    }
                }
            }

            // The flag is cleared even when direct callers find nothing to unload.
            this.isRequestClearUnused = false;
        }

        /// <summary>
        /// 更新処理.
        /// </summary>
        private IEnumerator UpdateCoroutine()
        {
            while (true)
            {
                // All conditions must hold on consecutive frames: with UnloadInterval 3, the count
                // goes 0→1→2→3 and the clear runs on the fourth such frame.
                if (AsyncLoadingManager.Instance.GetRequestListNum() == 0 && this.isRequestClearUnused)
                {
                    if (this.deleteWaitCount >= AssetBundleReference.UnloadInterval)
                    {
                        this.ClearUnusedData();
                        this.deleteWaitCount = 0;
                    }
                    else
                    {
                        this.deleteWaitCount++;
                    }
                }
                else
                {
                    // Any frame with a pending load request, or with no clear requested, restarts
                    // the wait from zero.
                    this.deleteWaitCount = 0;
                }

                yield return null;
            }
        }

        /// <summary>
        /// エディタ上でのログ出力.
        /// </summary>
        /// <param name="text">text.</param>
        [Conditional("ENABLE_ASSETBUNDLE_REFERENCE_TRACE")]
        private void Trace(string text)
        {
            // Because of the Conditional attribute, calls to Trace and their string building are
            // compiled out unless the symbol is defined.
            UnityEngine.Debug.Log("[AssetBundleReference]" + text);
        }

        /// <summary>
        /// AssetBundleの各情報をまとめたクラス.
        /// </summary>
        private class Data
        {
            public AssetBundle assetBundle;
            public int referenceCount;

            public Data(AssetBundle a_assetBundle, int a_referenceCount)
            {
                this.assetBundle = a_assetBundle;
                this.referenceCount = a_referenceCount;
            }
        }
    }
}
