using System.Collections;
using Assets.Scripts.Application.Dialog;
using Pcommon;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
	/// <summary>
	/// An error of no known level: shown, then a soft reset from the dialog button.
	/// </summary>
	public class Panic : Base
	{
		public Panic(Error error) : base(error)
		{
		}

		public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
		{
			var dialog = DialogManager.CreateErrorResponseDialog("ServerError/Title_Panic",
				GetErrorCodeToLabelName("ServerError/Description_Default"), "Label_Error_BackToAuth", SoftReset, true);
			dialog.AddTextAreaDetailInfo(GetDebugDetails());
			do
			{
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
