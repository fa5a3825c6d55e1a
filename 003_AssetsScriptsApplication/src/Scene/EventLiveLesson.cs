/*
 * Declares three live lesson scenes that differ only in the scene name they set; each passes its
 * state, which defaults to Next, and its optional jump value unchanged to the GameLiveLesson
 * constructor.
 */
using UnityEngine;
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Menu.Event03;

namespace Assets.Scripts.Application.Scene
{
	public class EventLiveLesson01 : GameLiveLesson
	{
		public
		EventLiveLesson01(Base.State st = Base.State.Next, string jump = null)
		: base(st, jump)
		{
			// The scene name is set after the base constructor has run.
			SetSceneName( "eventlivelesson01" );
		}
	}

	public class EventLiveLesson02 : GameLiveLesson
	{
		public
		EventLiveLesson02(Base.State st = Base.State.Next, string jump = null)
		: base(st, jump)
		{
			SetSceneName( "eventlivelesson02" );
		}
	}

	public class EventLiveLesson03 : GameLiveLesson
	{
		public
		EventLiveLesson03(Base.State st = Base.State.Next, string jump = null)
		: base(st, jump)
		{
			SetSceneName( "eventlivelesson03" );
		}
	}
}
