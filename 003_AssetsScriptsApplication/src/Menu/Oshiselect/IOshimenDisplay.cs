/*
 * Receives the member to show as oshimen.
 */
namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IOshimenDisplay
	{
		void SetOshimen(IMember oshimen);
	}
}
