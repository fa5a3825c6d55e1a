/*
 * Disposable controller contract with Initialize and a Show that takes EventTopData.
 */
using System;
using Assets.Scripts.Application.Menu.Event.Model;

namespace Assets.Scripts.Application.Menu.Event
{
	public interface IEventTopController : IDisposable
	{
		void Initialize();

		void Show( EventTopData data);
	}
}
