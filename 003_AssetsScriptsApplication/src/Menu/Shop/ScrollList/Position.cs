using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop.ScrollList
{
	/// <summary>
	/// Where a scrolling list stands, to put it back there later.
	/// </summary>
	public struct Position
	{
		public Vector2 ScrollPosition;
	}
}
