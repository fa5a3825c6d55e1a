/*
 * Network error sequence using the same dialog-and-wait flow as the other error sequences, with
 * network-specific title and description keys and SoftReset as the callback.
 */
using System.Collections;
using Assets.Scripts.Application.Dialog;
using Pcommon;
using UnityEngine;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
  /// <summary>
  /// ネットワークエラー
  /// network error
  /// </summary>
  public class Network : Base
  {
    public Network (Error error) : base (error)
    {
    }

    /// <summary>
    /// ダイアログ表示後にソフトリセットする
    /// </summary>
    /// <param name="retry"></param>
    /// <param name="httpClient"></param>
    /// <returns></returns>
    public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
    {
      var dialog = DialogManager.CreateErrorResponseDialog("ServerError/Title_Network",
          GetErrorCodeToLabelName("ServerError/Description_Network"), "Label_Error_BackToAuth", SoftReset, true);
      dialog.AddTextAreaDetailInfo(GetDebugDetails());
      do 
      {
        if (dialog == null || dialog.gameObject == null) 
        {
          // Losing the dialog or its GameObject before it finishes sets IsErrorBreak; a normal
          // finish leaves the flag untouched and ends right after the loop, with no extra frame.
          IsErrorBreak = true;
          yield break;
        }
        yield return null;
      } while (!dialog.IsFinish);
    }
  }
}
