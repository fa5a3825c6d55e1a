/*
 * Copies text to the system clipboard through one lazily created instance chosen by platform. The
 * base class writes through Unity's GUIUtility.systemCopyBuffer. The Android subclass reaches the
 * Android clipboard service through Unity's Java bridge.
 */
namespace Assets.Scripts.Application.Menu.Friend
{
    using UnityEngine;

    public class ClipBoardPlatform
    {
        private static ClipBoardPlatform instance = null;

        public static ClipBoardPlatform Instance
        {
            // Created lazily on first access. The Android subclass is used only on an Android player.
            get { return instance ?? (instance = UnityEngine.Application.platform == RuntimePlatform.Android ? new ClipBoardPlatformAndroid() : new ClipBoardPlatform()); }
        }

        public virtual void SetClipboard(string value)
        {
            GUIUtility.systemCopyBuffer = value;
        }
    }

    class ClipBoardPlatformAndroid : ClipBoardPlatform
    {
        public override void SetClipboard(string value)
        {
            // Gets the current activity from UnityPlayer and posts the clipboard write to its UI
            // thread. The copy therefore happens after this method returns, not during it.
            var androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            androidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                var clipboardManager = androidJavaObject.Call<AndroidJavaObject>("getSystemService", "clipboard");
                var clipData = new AndroidJavaClass("android.content.ClipData");
                // Wraps the value as plain-text ClipData labelled "clip text" and makes it the
                // primary clip.
                var clipDataObject = clipData.CallStatic<AndroidJavaObject>("newPlainText", "clip text", value);
                clipboardManager.Call("setPrimaryClip", clipDataObject);
            }));
        }
    }

}
