/*
 * Controls an event-info view: Setup with a FeatureTop, Active toggling, Show, Cleanup and
 * disposal.
 */
using System;
using Proto;

namespace Assets.Scripts.Application.Menu.EventInfo
{
	public interface IEventInfoController : IDisposable
	{
		void Active(bool active);
		void Setup(FeatureTop feature);
		bool IsShowReturnButton();
		void Show();
		void Cleanup();
	}
}
