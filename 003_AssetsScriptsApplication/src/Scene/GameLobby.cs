/*
 * Game lobby scene that only sets its scene name and runs the base initialization.
 */
namespace Assets.Scripts.Application.Scene
{
	/// <summary>
	/// ゲームロビー(GameLobby).
	/// </summary>
	public class GameLobby : Base<object>
	{
		public GameLobby(State st = State.Next, string jump = null) : base(st, jump)
		{
			SetSceneName("GameLobby");
		}
		public override System.Collections.IEnumerator Initialize(object arg)
		{
			yield return base.Initialize(arg);
		}
		public override bool IsDone()
		{
			// Always false, so the lobby never reports itself done.
			return false;
		}
	}
}
