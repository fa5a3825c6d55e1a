/*
 * A menu part that can be shown or hidden.
 */
namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public interface IMenuPart
	{
		void Show();
		void Hide();
	}
}
