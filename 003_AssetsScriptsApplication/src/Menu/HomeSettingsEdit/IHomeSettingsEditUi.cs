/*
 * Home settings editing UI: an oshimen display that also exposes photo and background selectors.
 */
using Assets.Scripts.Application.Menu.Oshiselect;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IHomeSettingsEditUi : IOshimenDisplay
	{
		IPhotoSelector PhotoSelector { get; }
		IBackgroundSelector BackgroundSelector { get; }
	}
}
