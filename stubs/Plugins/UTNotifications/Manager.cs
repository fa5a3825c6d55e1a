// Stand-in for UTNotifications' Manager: there is no device to show local notifications, so the
// scheduled ones are kept in a list until cancelled.
using System.Collections.Generic;

namespace UTNotifications
{
    public class Manager
    {
        public class ScheduledNotification
        {
            public int TriggerInSeconds;
            public int IntervalSeconds;
            public string Title;
            public string Text;
            public int Id;
            public IDictionary<string, string> UserData;
        }

        private static Manager instance;

        public static Manager Instance
        {
            get { return instance ?? (instance = new Manager()); }
        }

        public bool Initialized { get; private set; }

        public readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

        /// <summary>
        /// Every argument is ignored and success is reported at once, so no device permission is
        /// asked for and received notifications are never handled here.
        /// </summary>
        public bool Initialize(bool willHandleReceivedNotifications, int startId = 0, bool incrementalId = false)
        {
            Initialized = true;
            return true;
        }

        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id, IDictionary<string, string> userData = null)
        {
            ScheduleNotificationRepeating(triggerInSeconds, 0, title, text, id, userData);
        }

        public void ScheduleNotificationRepeating(int firstTriggerInSeconds, int intervalSeconds, string title, string text, int id, IDictionary<string, string> userData)
        {
            Scheduled.RemoveAll(notification => notification.Id == id);
            Scheduled.Add(new ScheduledNotification
            {
                TriggerInSeconds = firstTriggerInSeconds,
                IntervalSeconds = intervalSeconds,
                Title = title,
                Text = text,
                Id = id,
                UserData = userData,
            });
        }

        public void CancelAllNotifications()
        {
            Scheduled.Clear();
        }
    }
}
