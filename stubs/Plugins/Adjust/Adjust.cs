// Stand-in for the Adjust attribution SDK: events are built and kept, and no request is sent.
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }

        public string eventToken { get; private set; }

        public double? revenue { get; private set; }

        public string currency { get; private set; }

        public void setRevenue(double amount, string currency)
        {
            revenue = amount;
            this.currency = currency;
        }
    }

    public class Adjust
    {
        /// <summary>The events tracked so far, in order.</summary>
        public static readonly List<AdjustEvent> TrackedEvents = new List<AdjustEvent>();

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            TrackedEvents.Add(adjustEvent);
        }
    }
}
