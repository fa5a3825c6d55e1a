/*
 * Error sequence that shows an error dialog carrying the debug details, with the base's SoftReset
 * as its callback, then waits frame by frame until the dialog reports IsFinish.
 */
using System.Collections;
using Assets.Scripts.Application.Dialog;
using Pcommon;
using UnityEngine;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
  /// <summary>
  /// 認証バックエラー
  /// back to auth error
  /// </summary>
  public class BackToAuth : Base
  {
    public BackToAuth (Error error) : base (error)
    {
    }

    /// <summary>
    /// ダイアログ後にソフトリセットする
    /// sequence back to auth error
    /// </summary>
    /// <param name="retry"></param>
    /// <param name="httpClient"></param>
    /// <returns></returns>
    public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
    {
      var dialog = DialogManager.CreateErrorResponseDialog("ServerError/Title_BackToAuth",
          GetErrorCodeToLabelName("ServerError/Description_Default"), "Label_Error_BackToAuth", SoftReset, true);
      dialog.AddTextAreaDetailInfo(GetDebugDetails());
      do 
      {
        // If the dialog or its GameObject is gone before finishing, IsErrorBreak is set and the
        // coroutine ends at once, skipping the trailing frame wait.
        if (dialog == null || dialog.gameObject == null) 
        {
          IsErrorBreak = true;
          yield break;
        }
        yield return null;
      } while (!dialog.IsFinish);
      yield return null;
    }
  }
}
