using System;
using Assets.Scripts.Application;
using Assets.Scripts.Build;
using Sollevik;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>
    /// The player's start: the game's settings pointed at the server, the load-time initializers,
    /// then the first scene. Its root object carries Sequence, with the child "Cri" that sound is
    /// initialized from and the screen fade's view (FadeInterface: its camera, canvas, fade image
    /// and wipe), which Sequence fades every scene change with.
    /// </summary>
    public static class Player
    {
        public static void Start(string serverUrl)
        {
            PointAt(serverUrl);
            EngineLoop.Start(typeof(Sequence).Assembly, typeof(Stubs.SollevikDevice).Assembly);
            LoadFirstScene();
        }

        /// <summary>
        /// The server address settings: the game's API and asset server, the bridge, the action log.
        /// </summary>
        public static void PointAt(string serverUrl)
        {
            BuildInfomation.Instance.Api.Domain = serverUrl;
            BuildInfomation.Instance.Api.S3Uri = serverUrl;
            SdkConfig.Config.BridgeUrl = serverUrl;
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL", serverUrl);
        }

        public static void LoadFirstScene()
        {
            var root = new GameObject("Sequence");
            new GameObject("Cri").transform.SetParent(root.transform);
            LoadFade(root.transform);
            root.AddComponent<Sequence>();
        }

        static void LoadFade(Transform parent)
        {
            var fade = new GameObject("Fade");
            fade.SetActive(false);
            fade.transform.SetParent(parent);
            var view = fade.AddComponent<FadeInterface>();
            view.FadeCamera = fade.AddComponent<Camera>();
            view.FadeCanvas = fade.AddComponent<Canvas>();
            var image = new GameObject("FadeImage");
            image.transform.SetParent(fade.transform);
            view.FadeImage = image.AddComponent<Image>();
            var wipe = new GameObject("Wipe");
            wipe.transform.SetParent(fade.transform);
            wipe.AddComponent<RawImage>();
            view.WipeTransition = wipe.AddComponent<EMTransition>();
            fade.SetActive(true);
        }

        /// <summary>
        /// The sequence on top of Sequence's stack; null before Sequence has started one.
        /// </summary>
        public static string CurrentSequence()
        {
            try
            {
                return Sequence.Instance == null ? null : Sequence.Instance.GetCurrentName();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
