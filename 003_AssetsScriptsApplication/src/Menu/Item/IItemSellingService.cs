/*
 * Gives the selling flow its own type over the shared operation service, so it can be injected
 * apart from using.
 */
namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemSellingService : IItemOperationService
	{
	}
}
