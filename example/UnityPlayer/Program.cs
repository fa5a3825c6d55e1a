// What the Unity player does to start the game, on the engine stand-in: it runs the game's
// [RuntimeInitializeOnLoadMethod] methods, loads the first scene (its root object carries the
// Sequence behaviour, with a child named "Cri" for sound) and runs the frame loop. The game's server,
// the platform bridge and the action log's endpoint are the GameServer stand-in on 127.0.0.1, which
// their address settings point at. The engine prints the log; this prints each sequence the game enters, and stops
// once home is reached or after the frame limit (the first argument, 36000 frames by default).
using System;
using Assets.Scripts.Application;
using Assets.Scripts.Build;
using Sollevik;
using Stubs;
using UnityEngine;

namespace UnityPlayer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int maxFrames = args.Length > 0 ? int.Parse(args[0]) : 36000;
            using (var server = GameServer.Start())
            {
                BuildInfomation.Instance.Api.Domain = server.BaseUrl;
                BuildInfomation.Instance.Api.S3Uri = server.BaseUrl;
                SdkConfig.Config.BridgeUrl = server.BaseUrl;
                Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL", server.BaseUrl);

                EngineLoop.Start(typeof(Sequence).Assembly);
                var first = new GameObject("Sequence");
                new GameObject("Cri").transform.SetParent(first.transform);
                first.AddComponent<Sequence>();

                string entered = null;
                bool home = EngineLoop.RunUntil(() =>
                {
                    var name = CurrentSequence();
                    if (name != entered && name != null)
                    {
                        entered = name;
                        Console.WriteLine("[UnityPlayer] sequence: " + name);
                    }
                    return name == "home";
                }, maxFrames);
                Console.WriteLine(home ? "[UnityPlayer] home reached" : "[UnityPlayer] stopped after " + maxFrames + " frames in " + entered);
                return home ? 0 : 1;
            }
        }

        static string CurrentSequence()
        {
            try
            {
                return Sequence.Instance == null ? null : Sequence.Instance.GetCurrentName();
            }
            catch (InvalidOperationException)
            {
                // Before Sequence.Start no sequence is on its stack.
                return null;
            }
        }
    }
}
