using System;
using UniRx;

namespace Assets.Scripts.Application.Notification
{
    /// <summary>
    /// Sends a text report to the developers; the stream completes once it is sent.
    /// </summary>
    public interface INotifier
    {
        IObservable<Unit> Notify(string message);
    }
}
