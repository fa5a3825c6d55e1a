// Stand-in for the Android half of the platform bridge's SDK: its Java services (the device
// credential, permissions, the store), reached through AndroidJavaClass, answering through
// UnitySendMessage to the handler objects of the SDK's C# half. There is no device and no store
// here: the credential is made once for this machine and kept in the game's data folder,
// permissions are granted, and the store knows the products the bridge lists but takes no money:
// a purchase comes back with a receipt that the bridge finds unpaid.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Stubs
{
    public static class SollevikDevice
    {
        const string Services = "jp.sollevik.sdkcore.unity.services.";

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void Register()
        {
            AndroidJavaObject.JavaClasses[Services + "CredentialService"] = Credential;
            AndroidJavaObject.JavaClasses[Services + "PermissionService"] = Permission;
            AndroidJavaObject.JavaClasses[Services + "PurchaseUnityService"] = Purchase;
        }

        static string CredentialPath
        {
            get { return Path.Combine(Application.persistentDataPath, "bridge-credential.json"); }
        }

        /// <summary>getCredential: the device's ids, made on first use; updateUiid: the install id after a reset.</summary>
        static object Credential(string method, object[] args)
        {
            var credential = File.Exists(CredentialPath) ? JObject.Parse(File.ReadAllText(CredentialPath)) : new JObject
            {
                ["uiid"] = NewId(),
                ["udid"] = SystemInfo.deviceUniqueIdentifier,
                ["udid_type"] = "android_id",
                ["device_model"] = SystemInfo.deviceModel,
                ["device_version"] = SystemInfo.operatingSystem,
                ["country"] = "jp",
                ["additional_uiid"] = NewId(),
                ["uaid"] = string.Empty,
                ["uaid_enable"] = false,
            };
            if (method == "updateUiid")
            {
                credential["uiid"] = (string)args[0];
                credential["additional_uiid"] = NewId();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(CredentialPath));
            File.WriteAllText(CredentialPath, credential.ToString());
            return method == "getCredential" ? credential.ToString(Formatting.None) : null;
        }

        /// <summary>hasPermission and requestPermission: every permission asked for is granted.</summary>
        static object Permission(string method, object[] args)
        {
            var results = ((string[])args[0]).Select(permission => new { permission, result = true }).ToArray();
            if (method == "hasPermission")
            {
                Send("PermissionHandler", "DidCheck", JsonConvert.SerializeObject(results));
            }
            else if (method == "requestPermission")
            {
                foreach (var result in results)
                {
                    Send("PermissionHandler", "DidRequest", JsonConvert.SerializeObject(result));
                }
            }
            return null;
        }

        static object Purchase(string method, object[] args)
        {
            switch (method)
            {
                case "getProductList":
                    var ids = JArray.Parse((string)args[0]).Select(product => (string)product["product_id"]).ToArray();
                    Send("PurchaseHandler", "DidGetProductList", JsonConvert.SerializeObject(new { list = ids, total_count = ids.Length }));
                    break;
                case "create":
                    Send("PurchaseHandler", "DidCreate", JsonConvert.SerializeObject(new
                    {
                        product_id = (string)args[1],
                        order_id = NewId(),
                        deposit_id = (string)args[0],
                        receipt = NewId(),
                        signature = string.Empty,
                        payload = string.Empty,
                    }));
                    break;
                case "resumePendingList":
                    Send("PurchaseHandler", "DidResumeComplete", null);
                    break;
            }
            return null;
        }

        static void Send(string objectName, string method, string json)
        {
            var target = GameObject.Find(objectName);
            if (target != null)
            {
                target.SendMessage(method, json, SendMessageOptions.DontRequireReceiver);
            }
        }

        static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
