/*
 * Selector over photo contents, with a preview set by ResourceId.
 */
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IPhotoSelector : IContentSelector<IPhotoContent>
	{
		void SetPreviewResourceId(ResourceId value);
	}
}
