/*
 * A tutorial step that always opens the member screen in the card training state before the shared
 * tutorial setup runs.
 */
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Menu.Member;
using System.Collections;

namespace Assets.Scripts.Application.Scene
{
	/// <summary>
	/// 機能チュートリアル-トレーニング(FuncTutorialTraining02)
	/// </summary>
	public class FuncTutorialTraining02 : FuncTutorialMember
	{
		public FuncTutorialTraining02(State st = State.Next, string jump = null) : base(st, jump)
		{
		}

		public override IEnumerator Initialize(MemberSceneModel arg)
		{
			// A null argument is replaced with a new default model so that its state can be set.
			arg = arg ?? new MemberSceneModel();
			arg.SceneState = SceneState.CardTraning;
			yield return base.Initialize(arg);
		}
	}
}
