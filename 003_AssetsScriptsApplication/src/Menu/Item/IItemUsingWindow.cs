/*
 * Gives the item-using window its own type over the shared operation window, adding no members.
 */
namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemUsingWindow : IItemOperationWindow
	{
	}
}
