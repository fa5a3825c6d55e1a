// Stand-in for the SmartBeat crash-reporting SDK: it keeps what it is given (key, user, extra
// data, breadcrumbs) and reports nothing.
using System.Collections.Generic;

namespace SmartBeat
{
    public static class SmartBeat
    {
        public static string AppKey { get; private set; }

        public static bool Enabled { get; private set; }

        public static string UserId { get; private set; }

        public static readonly Dictionary<string, string> ExtraData = new Dictionary<string, string>();

        public static readonly List<string> Breadcrumbs = new List<string>();

        public static void init(string appKey, bool enabled)
        {
            AppKey = appKey;
            Enabled = enabled;
        }

        public static void enableScreenshot()
        {
        }

        public static void enableDebugLog(string logTag)
        {
        }

        public static void enableLogRedirect(string logTag)
        {
        }

        public static void enableLog()
        {
        }

        public static void onPause(bool pause)
        {
        }

        public static void addExtraData(string key, string value)
        {
            ExtraData[key] = value;
        }

        public static void leaveBreadcrumb(string breadcrumb)
        {
            Breadcrumbs.Add(breadcrumb);
        }

        public static void setUserId(string userId)
        {
            UserId = userId;
        }
    }
}
