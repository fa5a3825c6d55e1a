/*
 * Supplies a static jailbreak check that, as written, always answers false.
 */
using UnityEngine;

namespace Assets.Scripts.Application
{
    public class JailbreakDetection
    {
        public static bool IsJailbreak()
        {
            return false;
        }
    }
}
