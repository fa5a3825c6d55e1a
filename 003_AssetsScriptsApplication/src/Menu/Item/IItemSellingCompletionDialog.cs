using Assets.Scripts.Application.Menu.Shop;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// Shows the Leaf balance before and after a sale.
	/// </summary>
	public interface IItemSellingCompletionDialog : IItemOperationCompletionDialog<Leaf>
	{
	}
}
