/*
 * Copies a store product's id, name, price and display format into a coin entry tied to its shop.
 */
using Quanonia;

namespace Assets.Scripts.Application
{
	public class CoinProduct
	{
		public string productId;
		public string name;
		public int num;
		public float payment;
		public string strFmt;
		public int bounsNum;

		public readonly Shop shop;

		public CoinProduct(Sollevik.Product product, Shop shop)
		{
			this.shop		= shop;
			productId		= product.ProductId;
			name			= product.Name;
			// shop is assigned above first because this check reads it; in a limited first-time
			// group the coin count is halved with integer division, so 5 becomes 2.
			num				= IsLimitFirstTime() ? product.Currency / 2 : product.Currency;
			payment			= product.price == null ? product.Payment : CurrencyUnitUtil.GetPayment(product);
			strFmt			= CurrencyUnitUtil.GetStrFromat(product);
		}

		public bool IsLimitFirstTime()
		{
			return shop.group_id > 0 && shop.group_seq == 1;
		}
	}
}
