/*
 * Serializable UnityEvent type whose listeners receive an AdvEngine argument.
 */
namespace Utage
{
	[System.Serializable]
	public class AdvEvent : UnityEngine.Events.UnityEvent<AdvEngine>
	{
	}
}
