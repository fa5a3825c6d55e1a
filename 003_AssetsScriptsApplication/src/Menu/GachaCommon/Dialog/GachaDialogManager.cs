using UnityEngine;

namespace Assets.Scripts.Application.Menu.GachaCommon.Dialog
{
	/// <summary>
	/// Makes the gacha screens' dialogs from their templates, under itself. One a scene; Instance
	/// is null outside its lifetime.
	/// </summary>
	public class GachaDialogManager : MonoBehaviour
	{
		private static GachaDialogManager instance;

		public static GachaDialogManager Instance
		{
			get { return instance; }
		}

		private void Awake()
		{
			instance = this;
		}

		private void OnDestroy()
		{
			if (instance == this)
			{
				instance = null;
			}
		}

		/// <summary>
		/// A new dialog from the template, initialized and active; Show opens it.
		/// </summary>
		public T Spawn<T>(T template) where T : GachaDialogBase
		{
			var dialog = Instantiate(template, transform);
			dialog.Initialize();
			dialog.gameObject.SetActive(true);
			return dialog;
		}
	}
}
