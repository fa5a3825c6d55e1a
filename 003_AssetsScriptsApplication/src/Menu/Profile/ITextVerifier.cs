/*
 * Tests whether a text string passes validation.
 */
namespace Assets.Scripts.Application.Menu.Profile
{
	public interface ITextVerifier
	{
		bool IsValidText( string text );
	}
}
