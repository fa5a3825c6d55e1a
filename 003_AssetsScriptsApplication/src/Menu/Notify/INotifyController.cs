/*
 * Notification controller: initialize, check for pending notifications, and start them with a
 * completion callback and an interrupt flag.
 */
using System;

namespace Assets.Scripts.Application.Menu.Notify
{
	public interface INotifyController : IDisposable
	{
		void Initialize();
		bool HasNotification();
		void StartNotification(Action onComplete, bool isInterrupt);
	}
}
