using System.Collections;
using Assets.Scripts.Application.DesignPattern;
using Pcommon;
using UnityEngine;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
  /// <summary>
  /// マスターアップデートエラー
  /// master update error
  /// </summary>
  public class MasterUpdate : Base
  {
    public MasterUpdate (Error error) : base (error)
    {
    }

    /// <summary>
    /// マスターのダウンロード処理後に自動復旧する
    /// sequence master update
    /// </summary>
    /// <param name="retry"></param>
    /// <param name="httpClient"></param>
    /// <returns></returns>
    public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
    {
      // When the failing request is the full master download itself, the sequence ends at once,
      // with no download, dialog or retry.
      if (httpClient.Path != "master/all") {
        yield return Singleton<MasterCacher>.Instance.DownloadMaster(true, false);
        // The client config is reset to the default before the failed request is replayed.
        httpClient.SetConfig(HttpClient.DefaultHttpConfig);
        yield return retry;
      }
    }
  }
}
