/*
 * Enumerates the two limit kinds, POKECOUNT and TIME, used in GameMain.
 */
namespace Assets.Scripts.Application.GameMain
{
	public enum LimitType
	{
		POKECOUNT,
		TIME
	}
}
