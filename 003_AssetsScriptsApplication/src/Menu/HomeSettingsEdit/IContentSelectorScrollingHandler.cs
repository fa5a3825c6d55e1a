/*
 * Scrolling handler that is set up with a content creator; Add returns content annotated as never
 * null.
 */
using JetBrains.Annotations;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IContentSelectorScrollingHandler<TContent>
		where TContent : class, IListContent
	{
		void Setup(IContentCreator<TContent> contentCreator);
		[NotNull]
		TContent Add();
	}
}
