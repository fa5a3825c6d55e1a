/*
 * Holds the one INotifier the app shares, built once with its channel settings.
 */
namespace Assets.Scripts.Application.Notification
{
    /// <summary>
    /// The shared notifiers.
    /// </summary>
    public static class Notifier
    {
        public static readonly INotifier Slack = new SlackNotifier("YOUR_SLACK_BOT_TOKEN", "client_error_report", "クライアントbot");
    }
}
