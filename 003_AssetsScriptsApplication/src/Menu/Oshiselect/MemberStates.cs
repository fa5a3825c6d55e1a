/*
 * Two member states: NotOshimen and Oshimen.
 */
namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public enum MemberStates
	{
		NotOshimen,
		Oshimen,
	}
}
