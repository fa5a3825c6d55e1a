/*
 * Lets a view show how much stock is left and when the item is resold.
 */
namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IStockDisplay
	{
		void SetCount(StockCount value);

		void SetTimeToResale(Time value);
	}
}
