/*
 * List content element that also accepts a ThumbnailId.
 */
namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IPhotoContent : IListContent
	{
		void SetThumbnailId(ThumbnailId value);
	}
}
