// What the Unity player does to start the game, on the engine stand-in: it runs the game's
// [RuntimeInitializeOnLoadMethod] methods, loads the first scene and runs the frame loop. The game's
// server, the platform bridge and the action log's endpoint are the GameServer stand-in on
// 127.0.0.1, which their address settings point at. The engine prints the log; this prints each
// sequence the game enters, and stops once home is reached or after the frame limit (the first
// argument, 36000 frames by default).
using System;
using Assets.Scripts.Application;
using Stubs;
using UnityEngine;

namespace UnityPlayer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int maxFrames = args.Length > 0 ? int.Parse(args[0]) : 36000;
            using (var server = GameServer.Start())
            {
                Player.Start(server.BaseUrl);
                string entered = null;
                bool home = EngineLoop.RunUntil(() =>
                {
                    var name = Player.CurrentSequence();
                    if (name != entered && name != null)
                    {
                        entered = name;
                        Console.WriteLine("[UnityPlayer] sequence: " + name);
                    }
                    return name == "home";
                }, maxFrames);
                Console.WriteLine(home ? "[UnityPlayer] home reached" : "[UnityPlayer] stopped after " + maxFrames + " frames in " + entered);
            }
        }
    }
}
