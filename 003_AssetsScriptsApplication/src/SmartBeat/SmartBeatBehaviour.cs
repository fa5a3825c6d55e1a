/*
 * Connects the SmartBeat SDK to a Unity component. Awake removes the component when no key was
 * set; otherwise it initializes the SDK with the static key, turns on logging and forwards pause
 * changes. AppKey must be assigned before Awake runs.
 */
using UnityEngine;

namespace SmartBeat
{
    public class SmartBeatBehaviour : MonoBehaviour
    {
        // set in the initializer.
        public static string AppKey;

        public bool Enable 
        {
            get 
            {
              return (string.IsNullOrEmpty(AppKey) == false);
            }
         }

        void Awake()
        {
            if(Enable == false)
            {
              // This destroys only this component, not its GameObject, and the return keeps every
              // SmartBeat call skipped.
              GameObject.Destroy(this);
              return;
            }

            SmartBeat.init(AppKey, Enable);
            init();
        }


        private void init()
        {
            // Non-production builds also get screenshots, a debug log tag and log redirection;
            // enableLog below runs in every build.
            if(Assets.Scripts.Build.BuildInfomation.Instance.Build.Environment != Assets.Scripts.Build.BuildEnvironment.Production)
            {
                SmartBeat.enableScreenshot();
                SmartBeat.enableDebugLog("LogTag");
                SmartBeat.enableLogRedirect("Unity");
            }

            SmartBeat.enableLog();
        }

        void OnApplicationPause(bool pauseStatus)
        {
            SmartBeat.onPause(pauseStatus);
        }
    }
}
