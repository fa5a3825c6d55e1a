/*
 * Carries the chosen Count of an item operation decision.
 */
namespace Assets.Scripts.Application.Menu.Item
{
	public struct ItemOperationDecisionEvent
	{
		public int Count;
	}
}
