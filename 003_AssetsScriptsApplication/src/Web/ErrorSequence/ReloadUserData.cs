/*
 * Shows an error-response dialog and waits frame by frame until it finishes. It then requests
 * user/load through a SimpleHttpClient with connecting masks and afterwards runs the retry
 * coroutine if one was given.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Pcommon;
using Proto;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
	/// <summary>
	/// user/loadリトライ
	/// </summary>
	public class ReloadUserData : Base
	{
		public ReloadUserData(Pcommon.Error error) : base(error)
		{

		}

		public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
		{
			var dialog = DialogManager.CreateErrorResponseDialog(
				  GetErrorCodeToTitleLabelName("ServerError/Title_ReloadUser")
				, GetErrorCodeToLabelName("ServerError/Description_Default")
				, "Label_Error_BackToAuthDetail"
				, () => { }
				, true
			);
			dialog.AddTextAreaDetailInfo(GetDebugDetails());

			do
			{
				// If the dialog object disappears before finishing, IsErrorBreak is set and
				// neither the reload nor the retry runs.
				if (dialog == null || dialog.gameObject == null)
				{
					IsErrorBreak = true;
					yield break;
				}
				yield return null;
			} while (!dialog.IsFinish);

			// The dialog's callback is empty, so the reload always follows once the dialog
			// finishes.
			var client = new SimpleHttpClient<Proto.Nocontent>(
				  "user/load"
				, null
				, InteractableMask.Connecting
				, ScreenMask.Connecting);
			yield return client.GetParallel();
			if (retry != null)
			{
				yield return retry;
			}
		}
	}
}
