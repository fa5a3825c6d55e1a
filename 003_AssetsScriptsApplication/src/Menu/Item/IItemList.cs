/*
 * Adds item display elements, returning each one, and removes a given element.
 */
namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemList
	{
		IItemDisplay AddElement();

		void RemoveElement(IItemDisplay element);
	}
}
