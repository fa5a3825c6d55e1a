/*
 * Exposes a read-only Name string for icon contents.
 */
namespace Assets.Scripts.Application.Menu.Icon.Contents
{
	public interface IName
	{
		string Name { get; }
	}
}
