/*
 * Maintenance error sequence that shows a dialog with a fixed body label and the server's detail
 * text, with SoftReset as its callback, then waits for the dialog to finish.
 */
using System.Collections;
using Assets.Scripts.Application.Dialog;
using Pcommon;
using UnityEngine;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
  /// <summary>
  /// メンテナンスエラー
  /// maintenance error
  /// </summary>
  public class Maintenance : Base
  {
    public Maintenance (Error error) : base (error)
    {
    }

    /// <summary>
    /// ダイアログ表示後に終了する
    /// sequence maintenance
    /// </summary>
    /// <param name="retry"></param>
    /// <param name="httpClient"></param>
    /// <returns></returns>
    public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
    {
      var dialog = DialogManager.CreateErrorResponseDialog("ServerError/Title_Maintenance",
          "Label_DM_OriginalFileName", "Label_Error_BackToAuth", SoftReset, true);
      dialog.AddTextAreaDetailInfo(GetMaintenanceDetails());
      do 
      {
        // A dialog or GameObject that vanishes before IsFinish sets IsErrorBreak and ends the
        // coroutine without the final frame wait.
        if (dialog == null || dialog.gameObject == null) 
        {
          IsErrorBreak = true;
          yield break;
        }
        yield return null;
      } while (!dialog.IsFinish);
      yield return null;
    }

    /// <summary>
    /// get maintenance message.
    /// </summary>
    /// <returns></returns>
    public string GetMaintenanceDetails ()
    {
      // Raw detail string from the base's ErrorResponse, shown here in place of the debug details.
      return ErrorResponse.detail;
    }
  }
}
