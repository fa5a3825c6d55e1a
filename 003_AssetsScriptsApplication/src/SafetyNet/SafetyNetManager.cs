/*
 * Runs a device integrity check through a native Android plugin. RequestCheck must be called
 * first, because it creates the plugin handle and starts the request. IsFinishRequest is a
 * coroutine that polls once per frame until the plugin reports completion, and the two result
 * methods then read the outcome. Each result check returns true without asking the plugin when its
 * master constant is false, which is the default passed in.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.SafetyNet
{
    public class SafetyNetManager
    {

        private AndroidJavaClass safetynet;

        public SafetyNetManager()
        {
        }

        public void RequestCheck()
        {
            AndroidJavaObject activity = GooglePlayGames.Android.AndroidTokenClient.GetActivity();
            AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");
            safetynet = new AndroidJavaClass("gatewayendevelop.sollevik.jp.safetynet.safetynet");
            // The 32-character GUID in N format is cut to its first 16 characters, giving a
            // 16-byte nonce.
            byte[] nonce = Encoding.ASCII.GetBytes(System.Guid.NewGuid().ToString("N").Substring(0, 16));
            safetynet.CallStatic("Request", new object[] { context, nonce });
        }

        public IEnumerator IsFinishRequest()
        {
            while (true)
            {
                if (safetynet.CallStatic<bool>("IsCompleteRequest"))
                {
                    break;
                }
                yield return null;
            }
        }

        public bool IsBasicIntegrity()
        {
            if (!MasterUtil.GetConstantValue<bool>("enable_check_basic_integrity", false))
            {
                return true;
            }
            return safetynet.CallStatic<bool>("IsBasicIntegrity");
        }

        public bool IsCtsProfileMatch()
        {
            if (!MasterUtil.GetConstantValue<bool>("enable_check_cts_profile_match", false))
            {
                return true;
            }
            return safetynet.CallStatic<bool>("IsCtsProfileMathc");
        }
    }
}
