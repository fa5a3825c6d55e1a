/*
 * Shows a level in two optional Text labels: SetValue writes the value's decimal string into both,
 * skipping any label left unassigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class LevelDisplay : MonoBehaviour
	{
		[SerializeField]
		private Text current;

		[SerializeField]
		private Text max;

		public void SetValue(long value)
		{
			SetCurrent(value);
			SetMax(value);
		}

		private void SetCurrent(long value)
		{
			if (current != null)
			{
				current.text = value.ToString();
			}
		}

		private void SetMax(long value)
		{
			if (max != null)
			{
				max.text = value.ToString();
			}
		}
	}
}
