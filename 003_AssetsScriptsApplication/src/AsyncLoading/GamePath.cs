/*
 * Supplies the paths and URLs used for asset downloads. The cache root is
 * temporaryCachePath/Assets, and the local development folder is named APIResource. Remote URLs
 * are built as "{S3Uri}/{segment}/{name}", where the segment is the platform name or "share". In
 * development builds with local-folder mode on, a name registered as a local file resolves to a
 * path under RootDirectory/../APIResource instead. Initialize sets the platform segment, so it has
 * to run before GetUrl. Until then the segment is null and string.Format leaves it empty.
 */
using System.IO;
using UnityEngine;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using System;
using Assets.Scripts.Build;

namespace Assets.Scripts.Application.AsyncLoading
{
    class GamePath
    {
        /// <summary>
        /// The getter rebuilds this value if it is ever empty, so RootDirectory always returns the
        /// Assets folder under temporaryCachePath.
        /// </summary>
        static string rootDirectory = UnityEngine.Application.temporaryCachePath + Path.DirectorySeparatorChar + "Assets";

        static bool _isLocalFolder = false;
        static string _APIResourceFolderName = "APIResource";
        static string _localAPIResourcePath = Path.Combine(UnityEngine.Application.temporaryCachePath, _APIResourceFolderName);

        public static string RootDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(rootDirectory)) rootDirectory = UnityEngine.Application.temporaryCachePath + Path.DirectorySeparatorChar + "Assets";
                return rootDirectory;
            }
        }

        public static bool isLocalFolder
        {
            get
            {
                // IsLocalFolderSchemeSetting always returns false, so only the setter can switch
                // local-folder mode on.
                return _isLocalFolder || IsLocalFolderSchemeSetting();
            }
            set { _isLocalFolder = value; }
        }

        static bool IsLocalFolderSchemeSetting()
        {
            return false;
        }

        public static string APIResourceFolderName
        {
            get { return _APIResourceFolderName; }
        }

        public static string localAPIResourcePath
        {
            get { return _localAPIResourcePath; }
        }

        static string platformPathName;
        public static string PlatformPathName { get { return platformPathName; } }

        const string assetBundleS3PathFormat = "{0}/{1}/{2}";
        public static string AssetBundleS3PathFormat
        {
            get
            {
                return assetBundleS3PathFormat;
            }
        }

        /// <summary>
        /// 起動時コード
        /// </summary>
        public static void Initialize() 
        {
            platformPathName = "android";
        }

        static string GetUrlDevelopment(string name, string localPathName)
        {
            // All three conditions must hold. Otherwise an empty string is returned, which the
            // callers below take as "use the remote URL".
            if (isLocalFolder &&
                 Storage.Instance.IsContainsKeyLocalFiles(name) &&
                 BuildInfomation.Instance.Build.Environment == BuildEnvironment.Development
                )
            {
                // Backslashes become forward slashes at each step. For example, "x\\y" ends as
                // RootDirectory/../APIResource/x/y.
                var localFolderTmp = Path.Combine(APIResourceFolderName, localPathName).Replace("\\", "/");

                //NOTE:とりあえず「..」下にローカルフォルダがあるのでその下にアセットを持っていく。
                string localFolder = Path.Combine("..", localFolderTmp).Replace("\\", "/");
                var str = Path.Combine(RootDirectory, localFolder).Replace("\\", "/");

                return str;
            }

            return string.Empty;
        }

        public static string GetUrl(string name, string localPathName)
        {
            string ret = GetUrlDevelopment(name, localPathName);

            if (!string.IsNullOrEmpty(ret))
            {
                return ret;
            }

            // Example: after Initialize, a name "abc" gives "{S3Uri}/android/abc".
            return string.Format(AssetBundleS3PathFormat, BuildInfomation.Instance.Api.S3Uri, PlatformPathName, name);
        }

        public static string GetShareUrl(string name, string localPathName)
        {
            string ret = GetUrlDevelopment(name, localPathName);

            if (!string.IsNullOrEmpty(ret))
            {
                return ret;
            }

            // Same as GetUrl, except the fixed segment "share" is used in place of the platform
            // name.
            return string.Format(AssetBundleS3PathFormat, BuildInfomation.Instance.Api.S3Uri, "share", name);
        }
    }
}
