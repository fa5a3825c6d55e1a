/*
 * Bit-flag kinds of audio cue sheet; each is a distinct power of two, so BGM|SE = 3.
 */
namespace Assets.Scripts.Application.Adventure.CustomCommand {
    [System.Flags]
    public enum CueSheetType {
        [UnityEngine.Scripting.Preserve]
        BGM = 1,

        [UnityEngine.Scripting.Preserve]
        SE = 2,

        [UnityEngine.Scripting.Preserve]
        Voice = 4,
    }
}
