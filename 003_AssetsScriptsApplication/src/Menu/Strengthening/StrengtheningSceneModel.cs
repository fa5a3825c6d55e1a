/*
 * Plain data holder carrying one value, the base card id.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Strengthening
{
	public class StrengtheningSceneModel
	{
		public long BaseCardId;
	}
}
