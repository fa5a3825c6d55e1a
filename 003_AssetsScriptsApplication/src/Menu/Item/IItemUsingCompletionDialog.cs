/*
 * The completion dialog for item use. Because the parameter is "in", a dialog for a base status
 * type can serve a derived one.
 */
namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemUsingCompletionDialog<in TStatus> : IItemOperationCompletionDialog<TStatus>
	{
	}
}
