using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Notification
{
    /// <summary>
    /// Stand-in for the notifier that posted reports to a chat service's channel: there is no chat
    /// service here, so it keeps the messages it is given and sends nothing.
    /// </summary>
    public class SlackNotifier : INotifier
    {
        public readonly string Token;
        public readonly string Channel;
        public readonly string UserName;
        public readonly List<string> Messages = new List<string>();

        public SlackNotifier(string token, string channel, string userName)
        {
            Token = token;
            Channel = channel;
            UserName = userName;
        }

        public IObservable<Unit> Notify(string message)
        {
            Messages.Add(message);
            return Observable.Return(Unit.Default);
        }
    }
}
