/*
 * Drives an album tab's shared header parts. Initialization shows the base object, hides the
 * headline-title and next-headline objects, and caches their controllers. The public Enable
 * methods forward to those cached controllers, so they must run after initialization.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Album
{
	public class TabCommonController : ControllerBase
	{
		//------------------------------------------------------------
		// 変数

		[SerializeField]
		private GameObject objectBase;

		[SerializeField]
		private GameObject objectHeadLineTitle;

		[SerializeField]
		private GameObject objectNextHeadLine;

		private HeadLineTitleController	controllerHeadLine;

		private NextHeadLineController	controllerNextHeadLine;

		//------------------------------------------------------------
		// メンバ関数

		protected override void OnInitailize()
		{
			this.objectBase.SetActive(true);

			this.objectHeadLineTitle.SetActive(false);
			this.objectNextHeadLine.SetActive(false);

			// GetComponent still finds components on objects just set inactive, so caching right
			// after hiding works.
			this.controllerHeadLine = this.objectHeadLineTitle.GetComponent<HeadLineTitleController>();
			this.controllerNextHeadLine = this.objectNextHeadLine.GetComponent<NextHeadLineController>();
		}

		public void EnableHeadLineTitle(bool isEnable)
		{
			this.controllerHeadLine.Enable(isEnable);
		}

		/// <summary>
		/// A null text is passed through unchanged to the next-headline controller.
		/// </summary>
		public void EnableNextHeadLine(bool isEnable, string text = null)
		{
			this.controllerNextHeadLine.EnableNextHeadLine(isEnable, text);
		}

		public void EnableNextHeadLineLabel(bool isEnable, string label = null)
		{
			this.controllerNextHeadLine.EnableNextHeadLineLabel(isEnable, label);
		}
	}
}
