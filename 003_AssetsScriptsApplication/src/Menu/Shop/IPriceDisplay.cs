/*
 * Price view with visibility toggles and a Price setter.
 */
namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IPriceDisplay
	{
		void Show ();

		void Hide ();

		void SetPrice (Price value);
	}
}
