/*
 * Selects an event-info menu: None, or Reward, Ranking or HowTo.
 */
namespace Assets.Scripts.Application.Menu.EventInfo
{
	public enum MenuType
	{
		None,
		Reward,
		Ranking,
		HowTo,
	}
}
