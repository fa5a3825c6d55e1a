/*
 * Common base for the friend dialogs: StartController stores the close callback and clears
 * endDialog, and EndController sets endDialog and then runs that callback.
 */
using System;

namespace Assets.Scripts.Application.Menu.Friend
{
	/// <summary>ダイアログ共通クラス</summary>
	public class DialogControllerBase : ControllerBase
	{
		private System.Action endCallback = null;

		/// <summary>
		/// True once EndController has run. Subclasses read it to stop work that outlives the
		/// dialog.
		/// </summary>
		protected bool endDialog = false;
		
		
		/// <summary>コントローラ開始</summary>
		public virtual void StartController(FriendListNode node, object param, System.Action<bool> returnConfirm, System.Action callback)
		{
			endCallback = callback;
			endDialog = false;
		}

		/// <summary>コントローラ終了</summary>
		protected virtual void EndController()
		{
			endDialog = true;
			if(endCallback != null)
			{
				endCallback();
			}
		}
	}
}
