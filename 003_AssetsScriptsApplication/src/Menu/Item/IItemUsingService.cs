/*
 * Gives the using flow its own type over the shared operation service, so it can be injected apart
 * from selling.
 */
namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemUsingService : IItemOperationService
	{
	}
}
