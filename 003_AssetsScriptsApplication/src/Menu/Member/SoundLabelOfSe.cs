using Assets.Scripts.Application.Cri;

namespace Assets.Scripts.Application.Menu.Member
{
    /// <summary>
    /// System sounds (in_build_se cue indexes) by the name the member screens give them.
    /// </summary>
    public enum SoundLabelOfSe
    {
        Cursor = Sound.SeId.Decide,
    }
}
