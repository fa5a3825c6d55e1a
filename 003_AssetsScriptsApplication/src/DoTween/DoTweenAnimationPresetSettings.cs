/*
 * Exposes the DoTweenAnimationPreset collection asset through Instance, which calls Load with the
 * Resources-relative AssetPath on every access. The `as` cast yields null if the loaded object is
 * not this settings type. EditorPath names the same asset by its full project path.
 */
using Assets.Scripts.Application.Preset;

namespace Assets.Scripts.Application.DoTween
{
    public class DoTweenAnimationPresetSettings : PresetSettingsBase<DoTweenAnimationPreset>
    {
        private static string AssetPath
        {
            get { return "Animations/DoTweenAnimationPresetSettings"; }
        }

        private static string EditorPath
        {
            get { return "Assets/Resources/Animations/DoTweenAnimationPresetSettings.asset"; }
        }

        public static DoTweenAnimationPresetSettings Instance
        {
            get
            {
                return Load(AssetPath) as DoTweenAnimationPresetSettings;
            }
        }
    }
}
