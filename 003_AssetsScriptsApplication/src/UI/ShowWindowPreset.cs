/*
 * Defines a serializable preset of window-showing animation parameters and a settings type that
 * loads its presets from an asset under Resources.
 */
using System;
using Assets.Scripts.Application.Preset;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
    public class ShowWindowPresetPulldownAttribute : PropertyAttribute
    {
    }

    [Serializable]
    public class ShowWindowPreset : PresetBase
    {
        public enum Mode
        {
            Width,
            Heigth,
            WidthAndHeigth
        }

        public bool speedBase;

        public float duration = 1f;

        public Mode mode = Mode.Heigth;

        public Vector2 startWidthHeight = new Vector2(100f, 100f);

        /// <summary>
        /// The default curve is linear from (0,0) to (1,1).
        /// </summary>
        public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    }

    public class ShowWindowPresetSettings : PresetSettingsBase<ShowWindowPreset>
    {
        static string AssetPath
        {
            // Path relative to a Resources folder, without extension; EditorPath names the same
            // asset from the project root.
            get { return "Animations/ShowWindowPresetSettings"; }
        }

        static string EditorPath
        {
            get { return "Assets/Resources/Animations/ShowWindowPresetSettings.asset"; }
        }

        public new static ShowWindowPresetSettings Instance
        {
            // Calls Load on every access; the as cast yields null if the result is not a
            // ShowWindowPresetSettings.
            get { return Load(AssetPath) as ShowWindowPresetSettings; }
        }
    }
}
