using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using UnityEngine;
using ZeroFormatter;

namespace Assets.Scripts.Application.ResourceFile
{
    /// <summary>
    /// The resource list (asset name to content hash, from the server) and the assets already
    /// downloaded into GamePath.RootDirectory, where each file is named by its hash.
    /// </summary>
    public class Storage : Singleton<Storage>
    {
        const string DownloadedListFileName = "storage.dat";
        const string KeyResourceVersion = "ResourceVersion";

        /// <summary>
        /// Asset name to the hash of its current version.
        /// </summary>
        public Dictionary<string, string> files = new Dictionary<string, string>();

        /// <summary>
        /// Asset name to the hash that was downloaded for it.
        /// </summary>
        private IDictionary<string, string> downloaded = new Dictionary<string, string>();

        /// <summary>
        /// Asset name to a file under the local resource folder, relative to the root (development
        /// builds).
        /// </summary>
        private readonly Dictionary<string, string> localFiles = new Dictionary<string, string>();

        public long ResouceVersion { get; set; }

        public bool IsInitializeError { get; private set; }

        private bool isInitialized;

        private string DownloadedListPath { get { return Path.Combine(GamePath.RootDirectory, DownloadedListFileName); } }

        /// <summary>
        /// Makes the download root and reads the list of downloaded assets; any failure sets
        /// IsInitializeError.
        /// </summary>
        public void Initialize()
        {
            try
            {
                Directory.CreateDirectory(GamePath.RootDirectory);
                downloaded = File.Exists(DownloadedListPath)
                    ? ZeroFormatterSerializer.Deserialize<IDictionary<string, string>>(File.ReadAllBytes(DownloadedListPath))
                    : new Dictionary<string, string>();
                IsInitializeError = false;
                isInitialized = true;
            }
            catch (Exception e)
            {
                Debug.LogWarning(e);
                IsInitializeError = true;
            }
        }

        /// <summary>
        /// Fetches the resource list; on an error the list stays as it was.
        /// </summary>
        public IEnumerator RequestResourceList(bool isScreenMaskOff)
        {
            yield return ResourceService.RequestResourceList(isScreenMaskOff);
            if (ResourceService.ResourceList == null)
            {
                yield break;
            }
            files = new Dictionary<string, string>();
            foreach (var entry in ResourceService.ResourceList.resource)
            {
                files[entry.key] = entry.value;
            }
        }

        /// <summary>
        /// The file of the asset relative to the root: its local file, else its hash.
        /// </summary>
        public string Get(string name)
        {
            string path;
            if (localFiles.TryGetValue(name, out path) || files.TryGetValue(name, out path))
            {
                return path;
            }
            return string.Empty;
        }

        public bool IsExistResourceList(string name)
        {
            return files.ContainsKey(name) || localFiles.ContainsKey(name);
        }

        public bool IsContainsKeyLocalFiles(string name)
        {
            return localFiles.ContainsKey(name);
        }

        public void registerLocalFiles(string name, string localPath)
        {
            localFiles[name] = localPath;
        }

        /// <summary>
        /// True when the current version of the asset is on disk.
        /// </summary>
        public bool IsDownloaded(string name)
        {
            string hash;
            return localFiles.ContainsKey(name)
                || (downloaded.TryGetValue(name, out hash) && files.ContainsKey(name) && files[name] == hash);
        }

        public void AddDownloadedList(string name)
        {
            downloaded[name] = Get(name);
        }

        /// <summary>
        /// Deletes the downloaded file of an asset whose hash has changed since.
        /// </summary>
        public void CheckDeleteCache(string name)
        {
            string hash;
            if (!downloaded.TryGetValue(name, out hash) || !files.ContainsKey(name) || files[name] == hash)
            {
                return;
            }
            var path = Path.Combine(GamePath.RootDirectory, hash);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            downloaded.Remove(name);
        }

        /// <summary>
        /// Forgets every download (the caller deletes the files).
        /// </summary>
        public void Clear()
        {
            downloaded.Clear();
            localFiles.Clear();
            Save();
        }

        /// <summary>
        /// Writes the list of downloaded assets, and the resource version the master cache was
        /// made with; nothing before Initialize has succeeded.
        /// </summary>
        public void Save()
        {
            if (!isInitialized || IsInitializeError)
            {
                return;
            }
            Directory.CreateDirectory(GamePath.RootDirectory);
            File.WriteAllBytes(DownloadedListPath, ZeroFormatterSerializer.Serialize(downloaded));
            LocalSaveData.Instance.SetSaveData(KeyResourceVersion, ResouceVersion.ToString());
        }
    }
}
