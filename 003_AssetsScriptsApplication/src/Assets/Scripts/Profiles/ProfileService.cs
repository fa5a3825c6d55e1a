/*
 * Times named sections of work and sends the results as a chat message. The static members forward
 * to one shared private Core. StartLogging registers a TimeLogger with its subject and headline.
 * EndLogging turns that logger's total time and formatted report into a ProfileSummary, stores it
 * as the latest one for its subject and drops the logger. SendLastLogAsync builds a message from
 * that stored summary, the device info and any extra sections, and passes it to the notifier, so
 * it only sends something after a matching EndLogging.
 */
using UnityEngine;
using UniRx;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Notification;

namespace Assets.Scripts.Profiles
{
    public static class ProfileService
    {
        /// <summary>
        /// Values start at 1, so default(Subjects), which is 0, used by the empty summary, matches
        /// no named member.
        /// </summary>
        public enum Subjects
        {
            SceneTransition = 1,
            Others = 2,
        }

        public static ITimeLogger StartLogging(Subjects subject, string headline)
        { return core.StartLogging(subject, headline); }

        public static ProfileSummary EndLogging(ITimeLogger logger)
        { return core.EndLogging(logger); }

        public static IObservable<Unit> SendLastLogAsync(Subjects subject)
        { return SendLastLogAsync(subject, new AdditinalInfo[] {}); }
        public static IObservable<Unit> SendLastLogAsync(Subjects subject, IEnumerable<AdditinalInfo> additinalInfo)
        { return core.SendLastLogAsync(subject, additinalInfo); }

        /// <summary>
        /// Created on first use of the class; every static call reads and changes this one
        /// instance's lists and dictionary.
        /// </summary>
        private static readonly Core core = new Core();

        private class Core
        {
            private readonly IReportFormatter reportFormatter = new ReportFormatter();
            private readonly INotifier notifier = new SlackNotifier("YOUR_SLACK_BOT_TOKEN", "brarevel_profile_report", "クライアントbot");
            private readonly IList<Tuple<ITimeLogger, Subjects, string>> loggers = new List<Tuple<ITimeLogger, Subjects, string>>();
            /// <summary>
            /// Read once when Core is constructed and reused for every message.
            /// </summary>
            private readonly string systemInfoText = GetSystemInfoText();
            /// <summary>
            /// Holds only the newest summary per subject; each EndLogging for that subject replaces
            /// the previous one.
            /// </summary>
            private readonly IDictionary<Subjects, ProfileSummary> lastLogs = new Dictionary<Subjects, ProfileSummary>();

            public ITimeLogger StartLogging(Subjects subject, string headline)
            {
                if (headline == null)
                    throw new ArgumentNullException("headline");

                var logger = new TimeLogger(reportFormatter);
                // Several loggers may be open for the same subject at once; each keeps its own
                // headline.
                loggers.Add(Tuple.Create(logger as ITimeLogger, subject, headline));

                return logger;
            }

            public ProfileSummary EndLogging(ITimeLogger logger)
            {
                if (logger == null)
                    throw new ArgumentNullException("logger");

                for (int i = 0; i < loggers.Count; ++i)
                {
                    // Matched by reference identity, so only the exact instance returned by
                    // StartLogging is found.
                    if (ReferenceEquals(loggers[i].Item1, logger))
                    {
                        var summary = new ProfileSummary(loggers[i].Item2, loggers[i].Item3, logger.GetTotalTime(), logger.Report());
                        lastLogs[loggers[i].Item2] = summary;
                        // Removing the entry means a second EndLogging with the same logger falls
                        // through to the empty summary below.
                        loggers.RemoveAt(i);
                        return summary;
                    }
                }

                // An unknown logger yields a zero-time summary that is not stored in lastLogs.
                return new ProfileSummary(default(Subjects), String.Empty, TimeSpan.Zero, String.Empty);
            }

            public IObservable<Unit> SendLastLogAsync(Subjects subject, IEnumerable<AdditinalInfo> additinalInfo)
            {
                if (additinalInfo == null)
                    throw new ArgumentNullException("additinalInfo");
                if (!lastLogs.ContainsKey(subject))
                    return Observable.Never<Unit>();

                var summary = lastLogs[subject];
                return notifier.Notify(FormatMessage(summary.Headline, summary.LogBody , systemInfoText, additinalInfo));
            }

            private static string FormatMessage(string headline, string planeLog, string systemInfoText, IEnumerable<AdditinalInfo> additinalInfo)
            { return FormatMessage(headline, planeLog, systemInfoText, additinalInfo.ToArray()); }

            private static string FormatMessage(string headline, string planeLog, string systemInfoText, AdditinalInfo[] additinalInfo)
            {
                // Each system-info line gets a "> " prefix, so "OS: X" becomes "> OS: X", and the
                // plain log is wrapped in a ``` code block under it.
                var message = headline + "\n" + String.Join("\n", systemInfoText.Split('\n').Select(x => "> " + x).ToArray()) + "\n```\n" + planeLog + "\n```";
                if (additinalInfo.Length > 0)
                    message += "\n\n" + String.Join("\n\n", additinalInfo.Select(x => x.Label + ":\n```\n" + x.Body + "\n```").ToArray());
                return message;
            }

            private static string GetSystemInfoText()
            {
                var delimiter = "\n";

                var systemInfo = new Dictionary<string,string>
                {
                    { "Device Name", SystemInfo.deviceName },
                    { "Device Model", SystemInfo.deviceModel },
                    { "Device ID", SystemInfo.deviceUniqueIdentifier },
                    { "OS", SystemInfo.operatingSystem },
                };

                // Produces one "Key: Value" line per entry, joined by newlines.
                return String.Join(delimiter, systemInfo.Select(x => String.Format("{0}: {1}", x.Key, x.Value)).ToArray());
            }
        }
    }
}
