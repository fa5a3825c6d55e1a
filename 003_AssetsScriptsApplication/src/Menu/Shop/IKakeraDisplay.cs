/*
 * View that accepts a Kakera amount.
 */
namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IKakeraDisplay
	{
		void SetValue(Kakera value);
	}
}
