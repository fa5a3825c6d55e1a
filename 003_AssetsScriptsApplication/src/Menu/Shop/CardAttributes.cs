/*
 * Five card colours numbered one to five; the default value 0 matches none of them.
 */
namespace Assets.Scripts.Application.Menu.Shop
{
	public enum CardAttributes : long
	{
		Red    = 1,
		Green  = 2,
		Blue   = 3,
		Yellow = 4,
		Purple = 5,
	}
}
