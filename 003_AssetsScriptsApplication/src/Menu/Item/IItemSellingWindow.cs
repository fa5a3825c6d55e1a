/*
 * Item operation window that also takes the current Leaf currency.
 */
using Assets.Scripts.Application.Menu.Shop;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemSellingWindow : IItemOperationWindow
	{
		void SetCurrentCurrency(Leaf value);
	}
}
