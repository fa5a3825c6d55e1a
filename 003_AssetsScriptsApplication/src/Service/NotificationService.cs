/*
 * Fetches the combined notifications response, keeps it in a static property that NewsService
 * reads, and registers a push token with the server. Each fetch overwrites the stored response.
 * ResetResponse clears it, so news lookups return null until the next fetch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.UI;
using Proto;
using App.Service.SollevikBridge;

namespace Assets.Scripts.Application.Service
{
    public class NotificationService
    {
        public static NoticeAll ResponseNoticeAll
        {
            get;
            private set;
        }

        public static void ResetResponse()
        {
            ResponseNoticeAll = null;
        }

        public static IEnumerator RequestNotifications(UInt16 flag)
        {
            var client = new SimpleHttpClient<NoticeAll>(
                           endpoint: "notifications",
                           mask: InteractableMask.Connecting
            );
            // The flag is sent as its decimal text.
            client.Parameters["flag"] = flag.ToString();
            yield return client.Get();
            // Assigned only after the request finishes, with no null check, so readers see the
            // previous value while the request is in flight.
            ResponseNoticeAll = client.Result;
        }

		public static IEnumerator RequestPostFcmToken(string token)
		{
			var client = new SimpleHttpClient<Nocontent>(
							 endpoint: "/fcm/token",
							 mask: InteractableMask.Connecting
			);
			client.Parameters["token"] = token;
			yield return client.Post();
		}
	}
}
