/*
 * Item-using and item-operation window that also takes the current DearPoint value.
 */
namespace Assets.Scripts.Application.Menu.Item
{
	public interface IDearPointIncreaseItemUsingWindow : IItemUsingWindow, IItemOperationWindow
	{
		void SetCurrentDearPoint(DearPoint value);
	}
}
