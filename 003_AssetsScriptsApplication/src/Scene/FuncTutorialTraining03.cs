/*
 * A tutorial step that opens the member screen in the card training state only while the
 * Training03 tutorial is incomplete; once it is complete, the caller's argument goes to the shared
 * setup unchanged.
 */
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.Service;
using Quanonia;
using System.Collections;

namespace Assets.Scripts.Application.Scene
{
	/// <summary>
	/// 機能チュートリアル-トレーニング(FuncTutorialTraining03)
	/// </summary>
	public class FuncTutorialTraining03 : FuncTutorialMember
	{
		public FuncTutorialTraining03(State st = State.Next, string jump = null) : base(st, jump)
		{
		}

		public override IEnumerator Initialize(MemberSceneModel arg)
		{
			// Finds the tutorial master entry by its title, because completion is checked by that
			// entry's id.
			FuncTutorial training = MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training03);
			if (!FuncTutorialService.IsComplete(training.id))
			{
				arg = arg ?? new MemberSceneModel();
				arg.SceneState = SceneState.CardTraning;
				yield return base.Initialize(arg);
			}
			else
			{
				// Here arg may still be null, and it is passed on as is.
				yield return base.Initialize(arg);
			}
		}
	}
}
