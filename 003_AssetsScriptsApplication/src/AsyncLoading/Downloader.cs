/*
 * Fetches one named asset into the local cache and checks its content against the hash recorded
 * for it. The constructor looks that hash up in Storage and names the cached file after it under
 * GamePath.RootDirectory. LoadPreparation decides whether any network work is needed; in
 * development builds it can take a file from a local folder instead. LoadExecution then issues
 * HTTP GETs with a retry loop. FileWriteCache runs FileWrite through Observable.Start, compares
 * the SHA-256 of the bytes to the hash, and records success in Storage. IsCompleted is set through
 * OnComplete on every path where the asset ends up available. Error text, retry count, the timeout
 * flag and timings stay in public fields for the caller to read.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.DesignPattern;
using UniRx;
using System.Security.Cryptography;
using UnityEngine.Networking;
using System.IO;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Assets.Scripts.Build;
using Assets.Scripts.Application.Web;

namespace Assets.Scripts.Application.AsyncLoading
{
    class Downloader
    {
        public string pathName;
        public string fullpathName;
        public string hash;
        public string errorMessage = "";
        public int retryCount = 0;
        /// <summary>
        /// Covers the HTTP attempts only, from the first attempt to the successful response,
        /// including all retries.
        /// </summary>
        public double downloadTime = 0d;
        /// <summary>
        /// Covers only hashing and writing, because FileWrite restarts the shared stopwatch.
        /// </summary>
        public double decodeTime = 0d;
        public bool isTimeout = false;
        public float timeoutSecond = 0;
        System.Diagnostics.Stopwatch sw;
        public bool IsCompleted { get; private set; }

        public Downloader(string pathName)
        {
            this.pathName = pathName;
            // This hash does three jobs: it is the cached file name, it goes into the download
            // URL, and the downloaded bytes must hash to exactly this string or the write is
            // refused.
            hash = Storage.Instance.Get(pathName);
            fullpathName = Path.Combine(GamePath.RootDirectory, hash);
            sw = new Stopwatch();
        }

        /// <summary>
        /// Returns true only when the SHA-256 of the bytes matches filename and the write succeeds.
        /// On a mismatch or an exception it returns false, leaves the reason in errorMessage, and
        /// does not set decodeTime.
        /// </summary>
        bool FileWrite(string datapath, string filename, byte[] bytes)
        {
            sw.Reset();
            sw.Start();

            try
            {
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    using (var sha = new SHA256Managed())
                    {
                        // BitConverter gives upper-case pairs joined by dashes, such as "1F-A0".
                        // Lower-casing and removing the dashes turns this into "1fa0", which is
                        // the form compared with the stored hash.
                        var checksum = BitConverter.ToString(sha.ComputeHash(ms)).ToLower().Replace("-", string.Empty);
                        sha.Clear();
                        var hashCheck = (checksum == filename);

                        if (hashCheck)
                        {
                            
                            try
                            {
                                File.WriteAllBytes(Path.Combine(datapath, filename), bytes);
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.ToString();
                                Debug.LogWarning(e);
                                return false;
                            }

                            sw.Stop();
                            decodeTime = sw.Elapsed.TotalMilliseconds;
                            return true;
                        }
                        else
                        {
                            errorMessage = "hash Check Error!" + pathName;
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                errorMessage = e.ToString();
                Debug.LogWarning(e);
                return false;
            }

        }

        bool IsNeedDownload()
        {
            // Either condition alone forces a download: Storage not recording the asset, or the
            // cached file having gone missing from disk.
            return !Storage.Instance.IsDownloaded(pathName) || !File.Exists(fullpathName);
        }

        /// <summary>
        /// Returns true when the caller still has to run LoadExecution. Returns false when a local
        /// development file was found; in that case the asset is already marked complete.
        /// </summary>
        public bool LoadPreparation()
        {
            if (GamePath.isLocalFolder && BuildInfomation.Instance.Build.Environment == BuildEnvironment.Development)
            {
                // For pathName "a/b", the file is looked for at RootDirectory/../APIResource/a/b.
                // When found, it is registered in Storage instead of being downloaded.
                var localFolderTmp = Path.Combine(GamePath.APIResourceFolderName, pathName);

                //NOTE:とりあえず「..」下にローカルフォルダがあるのでその下にアセットを持っていく。
                string localFolder = Path.Combine("..", localFolderTmp);
                var str = Path.Combine(GamePath.RootDirectory, localFolder);

                if (File.Exists(str))
                {
                    Storage.Instance.registerLocalFiles(pathName, localFolder);
                    OnComplete();
                    return false;
                }
            }

            Storage.Instance.CheckDeleteCache(pathName);

            //キャッシュの存在確認
            return IsNeedDownload();
        }

        /// <summary>
        /// Checks the cache again, so calling this on a cached asset simply completes it. A
        /// response counts as failed when there is a network error or a status code of 300 or more;
        /// failed attempts are retried one second apart. With the default timeout of -1 it retries
        /// without end. With timeout 10 and minimum_retry_num 3, it gives up only once at least 10
        /// seconds have passed since the first attempt and at least 3 retries have been made. If
        /// the hash check or the write fails, IsCompleted stays false and errorMessage holds the
        /// reason.
        /// </summary>
        public IEnumerator LoadExecution(Action<float> actionProgress = null, float timeout = -1.0f, int minimum_retry_num = 0)
        {
            if (IsNeedDownload())
            {
                sw.Reset();
                sw.Start();

                while (true)
                {
                    // A fresh client and request are built for every attempt, since each failed
                    // request is disposed before the next one.
                    var config = new HttpClientConfig();
                    config.BaseUrl = GetUrl();
                    var client = new HttpClient(config, string.Empty);
                    var request = client.GetRequest();
                    errorMessage = "";
                    timeoutSecond = timeout;
                    var requestProgress = request.Send();
                    while (true)
                    {
                        if (actionProgress != null)
                        {
                            actionProgress(requestProgress.progress);
                        }
                        if (requestProgress.isDone) { break; }
                        yield return null;
                    }

                    if (request.isNetworkError || request.responseCode >= 300)
                    {

                        errorMessage = request.error;
                        // Details are appended only when the request reported error text. The
                        // warning is logged only for the first failure, so retries do not repeat
                        // it.
                        if (errorMessage != "")
                        {
                            errorMessage += " Error :" + GetUrl() + " Name:" + pathName + " Code:" + request.responseCode.ToString() +" Retry : " + retryCount;
                            if (retryCount == 0)
                            {
                                Debug.LogWarning(errorMessage);
                            }
                        }
                        request.Dispose();

                        if (timeoutSecond > 0 && timeoutSecond <= (sw.ElapsedMilliseconds / 1000f) && minimum_retry_num <= retryCount)
                        {
                            Debug.LogWarning("DL TimeOut : " + errorMessage);
                            isTimeout = true;
                            break;
                        }
                        retryCount++;
                        yield return YieldCache.WaitForSeconds(1);
                    }
                    else
                    {
                        sw.Stop();
                        downloadTime = sw.Elapsed.TotalMilliseconds;

                        // The response bytes are handed over before the request is disposed,
                        // because the download handler's data belongs to the request.
                        yield return FileWriteCache(GamePath.RootDirectory, request.downloadHandler.data);
                        request.Dispose();
                        break;
                    }
                }
            }
            else
            {
                OnComplete();
            }
        }

        /// <summary>
        /// Runs preparation and, if needed, execution with the minimum retry count left at 0. A
        /// timeout therefore ends the loop as soon as the elapsed time passes it.
        /// </summary>
        public IEnumerator Load(Action<float> actionProgress = null, float timeout = -1.0f)
        {
            var isNext = LoadPreparation();
            if (isNext)
            {
                yield return LoadExecution(actionProgress, timeout);
            }
        }


        IEnumerator FileWriteCache(string path, byte[] data)
        {
            byte[] bytes = data;
            bool result = false;

            // result stays false unless FileWrite returns true. Only then is the asset added to
            // the downloaded list, which means IsNeedDownload will skip it next time.
            yield return Observable.Start(() => FileWrite(path, hash, bytes)).StartAsCoroutine(x => result = x);

            if (result)
            {
                Storage.Instance.AddDownloadedList(pathName);
                OnComplete();
            }
        }

        /// <summary>
        /// Idempotent: a second call does nothing.
        /// </summary>
        public void OnComplete()
        {
            if (IsCompleted) return;

            IsCompleted = true;

        }
        /// <summary>
        /// Virtual, so a subclass can supply another URL. By default it asks GamePath, passing the
        /// hash as the remote name and pathName for the local development lookup.
        /// </summary>
        virtual internal string GetUrl()
        {
            return GamePath.GetUrl(hash, pathName);
        }

    }
}
