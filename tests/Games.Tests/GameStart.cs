using UnityEngine;

namespace Games.Tests
{
    // The game's and the plug-ins' load-time initializers ([RuntimeInitializeOnLoadMethod]) run once
    // a process, as when the player starts the game; some of them register services that may only
    // be registered once. Every test that needs them calls Ensure.
    public static class GameStart
    {
        static bool started;

        public static void Ensure()
        {
            if (started)
            {
                return;
            }
            started = true;
            EngineLoop.Start(typeof(Sollevik.Service).Assembly, typeof(Stubs.SollevikDevice).Assembly);
        }
    }
}
