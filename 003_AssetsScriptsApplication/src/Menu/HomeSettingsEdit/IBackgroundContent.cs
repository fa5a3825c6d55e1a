/*
 * List content element that also accepts a background ResourceId.
 */
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IBackgroundContent : IListContent
	{
		void SetResourceId(ResourceId value);
	}
}
