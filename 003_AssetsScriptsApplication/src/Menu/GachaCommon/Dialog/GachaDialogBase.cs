using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Menu.GachaCommon.Dialog
{
	/// <summary>
	/// A dialog of the gacha screens: opens with the dialog animation, and is destroyed once its
	/// closing animation ends.
	/// </summary>
	public class GachaDialogBase : DialogBase
	{
		public virtual void Show()
		{
			gameObject.SetActive(true);
			DialogManager.Instance.StartDialogAnimation(this);
		}
	}
}
