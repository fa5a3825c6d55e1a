/*
 * Lists products, either the default list or all of them, and creates a purchase returning
 * currency information.
 */
using System;

namespace Sollevik
{
	public interface IPurchaseService
	{
		void GetProductList(Action<ModelList<Product>> onSuccess, Action<Error> onError);
		void GetAllProductList(Action<ModelList<Product>> onSuccess, Action<Error> onError);
		void Create(string productId, Action<CurrencyInfo> onSuccess, Action<Error> onError);
	}
}
