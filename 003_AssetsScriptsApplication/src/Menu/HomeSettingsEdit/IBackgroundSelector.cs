/*
 * Content selector over background entries, with a preview set from a ResourceId.
 */
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IBackgroundSelector : IContentSelector<IBackgroundContent>
	{
		void SetPreview(ResourceId resourceId);
	}
}
