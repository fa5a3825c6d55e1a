/*
 * Buying confirmation window that also takes an item description and details text.
 */
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IPurchaseConfirmationWindow : IBuyingConfirmationWindow
	{
		void SetItemDescription (ItemDescription value);

		void SetItemDetails (string value);
	}
}
