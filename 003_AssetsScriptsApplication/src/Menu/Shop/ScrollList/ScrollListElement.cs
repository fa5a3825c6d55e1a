using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop.ScrollList
{
	/// <summary>
	/// Marks a node a scroll list adapter made for its list's elements.
	/// </summary>
	public class ScrollListElement : MonoBehaviour
	{
	}
}
