/*
 * EventAdvArg carries a target scene name and a feature id. EventAdv's Branch turns these into a
 * jump to that scene, passing an EventArg built from the feature id.
 */
namespace Assets.Scripts.Application.Scene
{
	using Assets.Scripts.Application.Menu.Event.Model;
	using UnityEngine;
	using Assets.Scripts.Application.Menu.Event.Args;
	using Assets.Scripts.Application.Cri;
	using Assets.Scripts.Application.DesignPattern;

	/// <summary>
	/// イベントADVレポート作成のbranch作成用のArg
	/// </summary>
	public class EventAdvArg
	{
		public readonly string sceneName;
		public readonly long featureId;
		public EventAdvArg(string sceneName, long featureId)
		{
			this.sceneName = sceneName;
			this.featureId = featureId;
		}
	}

	/// <summary>
	/// イベントADVへ飛ばすシーン
	/// </summary>
	public class EventAdv : BranchBase<EventAdvArg>
	{
		public EventAdv(State st = State.Next, string jump = null)
				: base(st, jump)
		{
			this.SetSceneName(EmptyScene);
		}

		protected override void Branch (EventAdvArg arg)
		{
			// A null argument is logged and the state passed to the constructor is kept.
			if (arg == null)
			{
				Debug.LogError("arg is null");
				return;
			}

			this.SetState (State.Jump, arg.sceneName);
			this.SetJumpArg<EventArg> (new EventArg (arg.featureId));
		}
	}
}
