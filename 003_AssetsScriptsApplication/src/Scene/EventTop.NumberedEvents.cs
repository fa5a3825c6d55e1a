/*
 * EventTop01 and EventTop02 reuse EventTop and only set a scene name. EventTop03 instead derives
 * from Base with EventArg and relies on the Event03SceneManager singleton. Its Destroy waits for
 * that manager's EndScene coroutine before running the base teardown, and IsDone reports the
 * manager's flag.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Menu.Event;
using Assets.Scripts.Application.Menu.Event03;

namespace Assets.Scripts.Application.Scene
{
	public class EventTop01 : EventTop
	{
		public
		EventTop01(Base.State st = Base.State.Next, string jump = null)
		: base(st, jump)
		{
			SetSceneName( "event01" );
		}
	}

	public class EventTop02 : EventTop
	{
		public
		EventTop02(Base.State st = Base.State.Next, string jump = null)
		: base(st, jump)
		{
			SetSceneName( "event02" );
		}
	}

	public class EventTop03 : Base<Assets.Scripts.Application.Menu.Event.Args.EventArg>
	{
		public
		EventTop03(Base.State st = Base.State.Next, string jump = null)
		: base(st, jump)
		{
			SetSceneName( "event03" );
		}

		public override
		IEnumerator Initialize(Assets.Scripts.Application.Menu.Event.Args.EventArg arg)
		{
			// Adds no steps of its own, so initialization is whatever the base coroutine does with
			// arg.
			yield return base.Initialize(arg);
		}

		public override
		IEnumerator Destroy()
		{
			yield return Event03SceneManager.Instance.EndScene();
			yield return base.Destroy();
		}

		public override
		bool IsDone()
		{
			return Event03SceneManager.Instance.IsDone;
		}
	}
}
