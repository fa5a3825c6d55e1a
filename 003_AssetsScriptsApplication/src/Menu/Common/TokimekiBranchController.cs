/*
 * Displays one tokimeki branch gain by writing the given number as decimal text into the
 * serialized label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// ときめきブランチ獲得演出 1個分制御クラス
	/// </summary>
	internal class TokimekiBranchController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;

		[SerializeField]
		private Text textNumber;

		public TokimekiBranchController()
		{
		}

		public void SetTokimekiValue(long tokimekiValue)
		{
			this.textNumber.text = tokimekiValue.ToString();
		}
	}
}
