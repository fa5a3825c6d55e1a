using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

using Assets.Scripts.Application.Preset;

namespace Assets.Scripts.Application.Transision
{
    public class TransisionAnimationPresetSettings : Preset.PresetSettingsBase<TransisionAnimationPreset>
    {
        private static string AssetPath { get { return "Animations/TransisionAnimationPresetSettings"; } }
        private static string EditorPath { get { return "Assets/Resources/Animations/TransisionAnimationPresetSettings.asset"; } }

        public static TransisionAnimationPresetSettings Instance
        {
            get
            {
                return Preset.PresetSettingsBase<TransisionAnimationPreset>.Load(AssetPath) as TransisionAnimationPresetSettings;
            }
        }
    }
}
