/*
 * Shows a yes/no dialog offering retry or a return to authentication when the server cannot be
 * reached. It then polls once per frame until the dialog finishes, and runs the given retry
 * coroutine only if the player pressed retry.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Pcommon;
using Proto;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
	public class NotReachable : Base
	{
		public NotReachable(Pcommon.Error error) : base(error)
		{

		}

		public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
		{
			var retryOk = false;
			var dialog = DialogManager.CreateYesNoDialog(
				  "ServerError/Title_NotReachable"
				, GetErrorCodeToLabelName("ServerError/Description_NotReachable")
				, "LabelRetry"
				, "Label_Error_BackToAuth"
				, () => { retryOk = true; }
				, SoftReset
				, InteractableMask.ErrorDialog
			);
			dialog.IsDeleteSoftResetOnly = true;
			dialog.AddTextAreaDetailInfo(GetDebugDetails());

			do
			{
				// A dialog destroyed before it finishes sets IsErrorBreak and ends the sequence
				// without retrying.
				if (dialog == null || dialog.gameObject == null)
				{
					IsErrorBreak = true;
					yield break;
				}
				yield return null;
			} while (!dialog.IsFinish);

			// retryOk is set only by the first button's callback, so choosing the second button
			// (SoftReset) never runs retry.
			if (retryOk && retry != null)
			{
				yield return retry;
			}
		}
	}
}
