/*
 * Exposes the user's stored option settings and posts a full set of options to the server. Options
 * reads straight from UserService.StoredData, so it shows whatever was last stored there.
 * RequestPostOptionChange only sends values and does not write them back into StoredData.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Service
{
    public class OptionService : ServiceBase
    {
        public static Dorvatro.Options Options
        {
            get { return UserService.StoredData.options; }
        }

        /// <summary>
        /// The caller picks the interaction mask shown during the post; it defaults to Connecting,
        /// like the other services' requests.
        /// </summary>
        public static IEnumerator RequestPostOptionChange(
            Dorvatro.Options options,
            InteractableMask mask = InteractableMask.Connecting
        )
        {
            var client = new SimpleHttpClient<Proto.Nocontent>(
                             endpoint: "/options/change",
                             mask: mask
            );
            // Every setting is sent as its ToString text in its own form field, so the server gets
            // the whole set rather than only the changed fields.
            client.Parameters["bgm"] = options.bgm.ToString();
            client.Parameters["se"] = options.se.ToString();
            client.Parameters["voice"] = options.voice.ToString();
            client.Parameters["push_system"] = options.push_system.ToString();
            client.Parameters["push_appointment"] = options.push_appointment.ToString();
            client.Parameters["push_ap"] = options.push_ap.ToString();
            client.Parameters["push_guerrilla"] = options.push_guerrilla.ToString();
            client.Parameters["gyro"] = options.gyro.ToString();
            client.Parameters["power_saving"] = options.power_saving.ToString();
            yield return client.Post();
        }
    }
}
