using System.Collections.Generic;
using Assets.Scripts.Application;
using Assets.Scripts.Application.DesignPattern;



namespace Assets.Scripts.Application {
    public class ActionLog : Singleton<ActionLog>
    {
        /// <summary>
        /// Event names passed as the type argument of SendLog.
        /// </summary>
        public static readonly string TypeArStart = "ar::start";
        public static readonly string TypePv = "pv";
        public static readonly string TypeOfferWallOpen = "offer_wall::open";
        public static readonly string TypeOfferWallClick = "offer_wall::click";
        public static readonly string TypeOfferWallClose = "offer_wall::close";
        public static readonly string TypeTutorialFunctionAct = "tutorial::function::act";

        /// <summary>
        /// Queues the event in the platform bridge's action log under the signed-in user's id; the
        /// log sends what it holds once a minute. Parameters may be null.
        /// </summary>
        public void SendLog(
            string type,
            Dictionary<string, string> parameters = null)
        {
            var service = Sollevik.Service.GetService<Sollevik.IActionLogService>();
            if (Service.UserService.User != null)
            {
                service.SetUserId(Service.UserService.User.uid.ToString());
            }
            service.LogEvent(type, parameters ?? new Dictionary<string, string>());
        }
    }
}
