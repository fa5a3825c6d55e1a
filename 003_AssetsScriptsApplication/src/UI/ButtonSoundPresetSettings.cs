/*
 * Defines serializable sound presets that hold, for each button event (down, up, cancel, click),
 * an active flag and a sound effect ID. It also defines a settings asset reached through Instance,
 * which loads the preset collection from its resource path.
 */
using Assets.Scripts.Application.Preset;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
	/// <summary>
	/// ボタンサウンドプリセット用のアトリビュートです
	/// </summary>
	public class ButtonSoundPresetPulldownAttribute : PropertyAttribute
	{
	}

	/// <summary>
	/// ボタンサウンドプリセットです
	/// </summary>
	[System.Serializable]
	public class ButtonSoundPreset : PresetBase
	{
		[System.Serializable]
		public class SoundParamater
		{
			public bool active;
			/// <summary>
			/// The type is used as it stands; its values are defined outside this code.
			/// </summary>
			public Brarevel.in_build_se.in_build_se SEID;
		}
		public SoundParamater soundOnDown;
		public SoundParamater soundOnUp;
		public SoundParamater soundOnCancel;
		public SoundParamater soundOnClick;
	}

	public class ButtonSoundPresetSettings : PresetSettingsBase<ButtonSoundPreset>
	{
		//Path
		static string AssetPath { get { return "Animations/ButtonSoundPresetSettings"; } }
		static string EditorPath { get { return "Assets/Resources/Animations/ButtonSoundPresetSettings.asset"; } }
		//Instance
		public static ButtonSoundPresetSettings Instance
		{
			// As with the label presets, the as cast returns null when the loaded object is of
			// another type.
			get { return PresetSettingsBase<ButtonSoundPreset>.Load(AssetPath) as ButtonSoundPresetSettings; }
		}
	}
}
