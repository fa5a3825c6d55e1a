/*
 * Exposes a quantity both as a long number and as display text.
 */
namespace Assets.Scripts.Application.Menu.Icon.Contents
{
	public interface IQuantity
	{
		long Quantity { get; }
		string QuantityText { get; }
	}
}
