/*
 * Activates or deactivates a member controller through a single boolean.
 */
namespace Assets.Scripts.Application.Menu.Member
{
	public interface IMemberControllerActivator
	{
		void SetActive(bool isActive);
	}
}
