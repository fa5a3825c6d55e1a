/*
 * Shows an error dialog, with the response's debug details, whose OK button opens the response's
 * store URL. It then waits a frame at a time until the dialog finishes or is gone, and in both
 * cases marks the request to stop retrying.
 */
using System.Collections;
using Assets.Scripts.Application.Dialog;
using Pcommon;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
	/// <summary>
	/// The client is too old: the dialog's button opens the store page of the response.
	/// </summary>
	public class ClientUpdate : Base
	{
		public ClientUpdate(Error error) : base(error)
		{
		}

		public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
		{
			var dialog = DialogManager.CreateErrorResponseDialog("ServerError/Title_ClientUpdate",
				GetErrorCodeToLabelName("ServerError/Description_ClientUpdate"), "Dialog/LabelOkButton",
				() => UnityEngine.Application.OpenURL(ErrorResponse.store_url), true);
			dialog.AddTextAreaDetailInfo(GetDebugDetails());
			do
			{
				// A dialog destroyed before it finishes also ends the wait, so the coroutine
				// cannot loop forever.
				if (dialog == null || dialog.gameObject == null)
				{
					IsErrorBreak = true;
					yield break;
				}
				yield return null;
			} while (!dialog.IsFinish);
			IsErrorBreak = true;
		}
	}
}
