/*
 * Carries how long a continuous press has lasted, as a TimeSpan.
 */
using System;

namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public struct ContinuousDownEvent
	{
		public TimeSpan ContinuousTime;
	}
}
