/*
 * Menu sections numbered zero to five, with Empty as zero.
 */
namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public enum MenuParts : int
	{
		Empty      = 0,
		Top        = 1,
		Shop       = 2,
		KakeraShop = 3,
		Item       = 4,
		OptionMenu = 5,
	}
}
