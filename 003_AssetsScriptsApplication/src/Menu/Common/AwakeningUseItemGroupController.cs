using UnityEngine;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// The list of the items an awakening uses; their nodes go under the content.
	/// </summary>
	public class AwakeningUseItemGroupController : MonoBehaviour
	{
		[SerializeField]
		private Transform content;

		public Transform GetTransformContent()
		{
			return content != null ? content : transform;
		}
	}
}
