/*
 * Builds the default HTTP configuration shared by requests and fetches an app token.
 * InitializeHttpClient builds the base URL and common headers from build info, the session, the
 * cached token, the master and resource versions, the app version and the language, then replaces
 * HttpClient.DefaultHttpConfig. RequestToken rebuilds the config, fetches "cert" decoded as
 * protobuf, and stores the token and versions. It then rebuilds the config again so later requests
 * send them. The token is kept in a static field used by both methods.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Build;
using I2.Loc;
using App.Service.SollevikBridge;
using System.Collections;
using System.Collections.Generic;
using Pcommon;
using Proto;

namespace Assets.Scripts.Application
{
    public class AppHttpClient : Singleton<AppHttpClient>
    {
        private static string _token;

        public static void InitializeHttpClient()
        {
            var httpConfig = new HttpClientConfig()
            {
                BaseUrl = BuildInfomation.Instance.Api.Domain,
            };

            var env = BuildInfomation.Instance.Build.Environment;
            if (env == BuildEnvironment.Production ||
                env == BuildEnvironment.ProductionDebug)
            {
                // For example, build version "1.2.3" becomes "v1_2_3", giving Domain + "/v1_2_3".
                // Only Production and ProductionDebug builds get this suffix.
                var version = "v" + BuildInfomation.Instance.Build.Version.Replace('.', '_');
                httpConfig.BaseUrl = httpConfig.BaseUrl + "/" + version;
            }

            httpConfig.CommonHeaders = new Dictionary<string, string>
                {
                    {"X-Sollevik-Session-ID", Authorization.Session != null ? Authorization.Session.SessionId : string.Empty},
                    {"X-Sollevik-App-Platform", Authorization.Session != null ? Authorization.Session.Platform : string.Empty},
                    {"X-Sollevik-App-User-Agent", UserAgent.UA}
                };

            // The token header is left out until a RequestToken call has stored a non-empty token.
            if (!string.IsNullOrEmpty(_token))
            {
                httpConfig.CommonHeaders.Add("X-Sollevik-App-Token", _token);
            }

            // Version headers are added only once the master cache is initialized.
            if (MasterCacher.Instance.Initialized)
            {
                httpConfig.CommonHeaders.Add("X-Sollevik-App-Version-Master", MasterCacher.Instance.MasterVersion.ToString());
                httpConfig.CommonHeaders.Add("X-Sollevik-App-Version-Resource", Assets.Scripts.Application.DesignPattern.Singleton<Assets.Scripts.Application.ResourceFile.Storage>.Instance.ResouceVersion.ToString());
            }

            httpConfig.CommonHeaders.Add("X-Sollevik-App-Version", UnityEngine.Application.version);
            // The language code is read at build time, so a language change takes effect only on
            // the next rebuild.
            httpConfig.CommonHeaders.Add("X-Sollevik-App-Language", LocalizationManager.CurrentLanguageCode);


            // The whole config is replaced with values captured now. Later session or version
            // changes reach requests only after this method is called again.
            HttpClient.DefaultHttpConfig = httpConfig;
        }

        public static IEnumerator RequestToken()
        {
            // The single-argument overload is called with false, so the connecting mask is shown.
            yield return RequestToken(false);
        }

        /// <summary>
        /// Tokenの取得
        /// </summary>
        /// <param name="isScreenMaskOff">通信中にマスクをしないか</param>
        /// <returns></returns>
        public static IEnumerator RequestToken(bool isScreenMaskOff)
        {
            // This first rebuild makes the cert request carry the current session, token and
            // language headers.
            AppHttpClient.InitializeHttpClient();
            
            var client = new SimpleHttpClient<Cert>(
                "cert",
                null,
                Application.UI.InteractableMask.Connecting,
                isScreenMaskOff ? ScreenMask.None : ScreenMask.Connecting)
            {
                Deserializer = new Web.Deserializer.ProtoBufferDeserializer(),
            };

            yield return client.Get();

            // A null result keeps the previous token and versions, but the config is still rebuilt
            // below.
            if (client.Result != null)
            {
                AppHttpClient._token = client.Result.token;

                MasterCacher.Instance.MasterVersion = client.Result.version.master;
                Assets.Scripts.Application.DesignPattern.Singleton<Assets.Scripts.Application.ResourceFile.Storage>.Instance.ResouceVersion = client.Result.version.resource;
            }

            // The second rebuild adds the newly stored token, and the master and resource versions
            // once the master cache is initialized, to the default headers.
            AppHttpClient.InitializeHttpClient();
        }
    }
}
