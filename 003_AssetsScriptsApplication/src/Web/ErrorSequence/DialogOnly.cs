/*
 * Shows an error dialog with an OK label and no callback, waits until it finishes or disappears,
 * then marks the sequence as broken.
 */
using System.Collections;
using Assets.Scripts.Application.Dialog;
using Pcommon;
using UnityEngine;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
  /// <summary>
  /// 警告表示.何も処理しない
  /// dialog only
  /// </summary>
  public class DialogOnly : Base
  {
    public DialogOnly (Error error) : base (error)
    {
    }

    public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
    {
      var dialog = DialogManager.CreateErrorResponseDialog(GetErrorCodeToTitleLabelName("ServerError/Title_DialogOnly"),
          GetErrorCodeToLabelName("ServerError/Description_Default"), "Dialog/LabelOkButton", null, true);
      dialog.AddTextAreaDetailInfo(GetDebugDetails());
      do 
      {
        yield return null;
      } while (dialog != null && !dialog.IsFinish && dialog.gameObject != null);
      // Set on every exit path, whether the dialog finished or was destroyed; the do-while always
      // waits at least one frame first.
      IsErrorBreak = true;
    }
  }
}
