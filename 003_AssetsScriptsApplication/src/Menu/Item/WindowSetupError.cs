using System;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// Thrown while setting up an item operation window that cannot go on; the labels name the
	/// texts of the dialog that tells the user why.
	/// </summary>
	public class WindowSetupError : Exception
	{
		public WindowSetupError(string labelOfErrorMessageTitle, string labelOfErrorMessageBody)
		{
			LabelOfErrorMessageTitle = labelOfErrorMessageTitle;
			LabelOfErrorMessageBody = labelOfErrorMessageBody;
		}

		public string LabelOfErrorMessageTitle { get; private set; }

		public string LabelOfErrorMessageBody { get; private set; }
	}
}
