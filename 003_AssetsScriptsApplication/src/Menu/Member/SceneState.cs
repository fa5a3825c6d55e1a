/*
 * Eight int-backed states of the member menu scene, with TopMenu as zero.
 */
namespace Assets.Scripts.Application.Menu.Member
{
	public enum SceneState : int
	{
		TopMenu = 0,
		UnitEdit = 1,
		CardList = 2,
		CardTraning = 3,
		CardLeaving = 4,
		CardAwakening = 5,
		AwakeningExec = 6,
		CardDetail = 7,
    }
}
