/*
 * Fetches the resource list for the current platform and caches it in a static field exposed as
 * read-only. The field is cleared at the start of each request and filled only when the response
 * has no error, so ResourceList is null while a request is in flight or after one fails.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Pcommon;
using System.Collections;

namespace Assets.Scripts.Application.Service
{
    /// <summary>
    /// リソース管理のサービス層
    /// </summary>
    public class ResourceService : ServiceBase
    {
        private static Pcommon.Resources resourceList;

        public static Pcommon.Resources ResourceList
        {
            get { return resourceList; }
        }


        /// <summary>
        /// リソースの取得APIに投げる
        /// </summary>
        public static IEnumerator RequestResourceList(bool isScreenMaskOff = false)
        {
            resourceList = null;
            // The session's platform is appended to the path; passing isScreenMaskOff true draws
            // no screen mask.
            var client = new SimpleHttpClient<Resources>(
                endpoint: "resource/list/" + global::App.Service.SollevikBridge.Authorization.Session.Platform,
                mask: InteractableMask.Connecting,
                IsDrawScreenMask: isScreenMaskOff ? ScreenMask.None : ScreenMask.Default
            );
            yield return client.Get();
            if (client.ErrorResponse == null)
            {
                resourceList = client.Result;
            }
        }
    }
}
