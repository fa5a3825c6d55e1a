/*
 * Immutable set of values for a scene transition: scene name, whether the scene and asset bundle
 * load locally, the previous scene's guid, and string parameters, each exposed through a getter.
 */
using System.Collections.Generic;
using Ionic.Zlib;
using UnityEngine;

namespace Assets.Scripts.Application
{
  public class UrlSceheme
  {
    readonly string _sceneName;
    readonly bool _isLocalLoadScene;
    readonly bool _isLocalLoadAssetBundle;
    readonly string _fromGuid;
    readonly Dictionary<string, string> _paramsList;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public UrlSceheme(string sceneName,
                      bool isLocalLoadScene,
                      bool isLocalLoadAssetBundle,
                      string fromGuid,
                      Dictionary<string, string> paramsList)
    {
      _sceneName = sceneName;
      _isLocalLoadScene = isLocalLoadScene;
      _isLocalLoadAssetBundle = isLocalLoadAssetBundle;
      _fromGuid = fromGuid;
      // Stored by reference, so later changes the caller makes to the dictionary are seen by
      // GetParams.
      _paramsList = paramsList;
    }

    /// <summary>
    /// シーン名を取得する
    /// </summary>
    public string GetSceneName()
    {
      return _sceneName;
    }

    /// <summary>
    /// ローカルに存在するシーンをロードするか
    /// </summary>
    public bool IsLocalLoadScene()
    {
      return _isLocalLoadScene;
    }

    /// <summary>
    /// ローカルに存在するAssetBundleをロードするか
    /// </summary>
    public bool IsLocalLoadAssetBundle()
    {
      return _isLocalLoadAssetBundle;
    }

    /// <summary>
    /// 遷移前のsceneのguidを取得する
    /// </summary>
    public string GetFromGuid()
    {
      return _fromGuid;
    }

    /// <summary>
    /// キーに紐づいた値(params)を取得する
    /// </summary>
    public string GetParams(string key)
    {
      // A missing key returns an empty string rather than null, so an absent key and an empty
      // value look the same; a null dictionary makes this call throw.
      if (_paramsList.ContainsKey(key))
      {
        return _paramsList[key];
      }
      return string.Empty;
    }
  }
}
