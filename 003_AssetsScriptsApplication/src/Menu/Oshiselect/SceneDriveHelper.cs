/*
 * Enables the assigned behaviour once this component starts; an unassigned field is skipped.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class SceneDriveHelper : MonoBehaviour
	{
		[SerializeField]
		private MonoBehaviour scene;

		private void Start()
		{
			if (scene != null)
			{
				scene.enabled = true;
			}
		}
	}
}
