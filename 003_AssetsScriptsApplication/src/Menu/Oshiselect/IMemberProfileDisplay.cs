/*
 * View that accepts a MemberProfile.
 */
namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IMemberProfileDisplay
	{
		void SetProfile(MemberProfile value);
	}
}
