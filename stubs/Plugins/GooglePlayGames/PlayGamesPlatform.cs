// Stand-in for Google Play Games: there is no Play service here, so activating it changes nothing
// (the engine's Social platform stays with no player signed in), and the Android activity is an
// object of the engine's Java bridge stand-in.
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool Activated { get; private set; }

        public static void Activate()
        {
            Activated = true;
        }
    }
}

namespace GooglePlayGames.Android
{
    public class AndroidTokenClient
    {
        public static AndroidJavaObject GetActivity()
        {
            return new AndroidJavaObject("android.app.Activity");
        }
    }
}
