/*
 * Takes its layout from an Element and renders HTML notification content.
 */
namespace Assets.Scripts.Application.Menu.Notify.Html
{
	public interface IElementContent
	{
		void SetLayout(Element element);
		void Render();
	}
}
