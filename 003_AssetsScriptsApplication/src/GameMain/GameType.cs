/*
 * Three int-backed game type values, with Default being zero.
 */
namespace Assets.Scripts.Application.GameMain
{
	public enum GameType : int
	{
		Default = 0,
		Encore  = 1,
		DUNGEON = 2,
	}
}
