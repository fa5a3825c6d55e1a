/*
 * Picks a SmartBeat app key by platform and build environment and stores it in
 * SmartBeatBehaviour.AppKey. It then records the environment as extra data and creates a
 * persistent GameObject carrying the behaviour, which reads that key.
 */
using UnityEngine;

using Assets.Scripts.Build;

using SmartBeat;

public static class SmartBeatInitializer
{
    static string GetAppKey()
    {
        var environment = BuildInfomation.Instance.Build.Environment;

        switch(Application.platform)
        {
            case RuntimePlatform.Android:
                return environment == BuildEnvironment.Production ? "YOUR_ANDROID_PRODUCTION_APP_KEY" : "YOUR_ANDROID_DEVELOPMENT_APP_KEY";
            case RuntimePlatform.IPhonePlayer:
                return environment == BuildEnvironment.Production ? "YOUR_IOS_PRODUCTION_APP_KEY" : "YOUR_IOS_DEVELOPMENT_APP_KEY";
            default:
                // Platforms other than Android and iPhone get null, so Enable is false and the
                // behaviour destroys itself.
                return null;
        }
    }


    [RuntimeInitializeOnLoadMethod]
    public static void Initialize()
    {
        var appKey = GetAppKey();
        // This must come before AddComponent, because Awake runs during AddComponent on an active
        // object and reads the key.
        SmartBeatBehaviour.AppKey = appKey;


        // Attatch initial data.
        SmartBeat.SmartBeat.addExtraData("Environment", BuildInfomation.Instance.Build.Environment.ToString());


        var obj = new GameObject("SmartBeat");
        // This keeps the object and its pause forwarding alive across scene loads.
        UnityEngine.Object.DontDestroyOnLoad(obj);
        obj.AddComponent<SmartBeatBehaviour>();
    }
}
