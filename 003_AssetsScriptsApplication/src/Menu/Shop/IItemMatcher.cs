/*
 * Predicate over concrete Item values that returns true on a match.
 */
namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IItemMatcher
	{
		bool IsMatch (Item item);
	}
}
