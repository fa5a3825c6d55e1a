/*
 * Defines serializable text-style presets for each button state, and a settings asset reached
 * through Instance. SetTextProperty looks up a preset by name and applies its normal-state style
 * to a Text component, adding the component if it is missing.
 */
using Assets.Scripts.Application.Preset;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace Assets.Scripts.Application.UI
{
	/// <summary>
	/// ボタンラベルテキストプリセット用のアトリビュートです
	/// </summary>
	public class ButtonLabelTextPresetPulldownAttribute : PropertyAttribute
	{
	}

	/// <summary>
	/// ボタンラベルテキストプリセットです
	/// </summary>
	[System.Serializable]
	public class ButtonLabelTextPreset : PresetBase
	{
		/// <summary>
		/// SetTextProperty applies only normal; highlight, pressed and disabled are stored but not
		/// read here.
		/// </summary>
		public TextPreset normal;
		public TextPreset highlight;
		public TextPreset pressed;
		public TextPreset disabled;
	}

	/// <summary>
	/// テキストプリセットです
	/// </summary>
	[System.Serializable]
	public class TextPreset : PresetBase
	{
		public Font font;
		public int size;
		public Color color;
		public bool isUseOutline;
		public Color outlineColor;
		public float outlineSize;
	}

	public class ButtonLabelTextPresetSettings : PresetSettingsBase<ButtonLabelTextPreset>
	{
		//Path
		static string AssetPath { get { return "Animations/ButtonLabelTextPresetSettings"; } }
		static string EditorPath { get { return "Assets/Resources/Animations/ButtonLabelTextPresetSettings.asset"; } }
		//Instance
		public static ButtonLabelTextPresetSettings Instance
		{
			// The as cast yields null instead of throwing if the loaded object is not a
			// ButtonLabelTextPresetSettings.
			get { return PresetSettingsBase<ButtonLabelTextPreset>.Load(AssetPath) as ButtonLabelTextPresetSettings; }
		}

		//本来見た目は引っ張ってくるのですが、ボタンのころのブレンドの値はらくしているらため作成
		readonly float lineSpacingValue = 0.5f;

		public void SetTextProperty(ref GameObject gameObject, string presetName)
		{
			var text = gameObject.GetComponent<Text>();
			// Reuse an existing Text so repeated calls restyle it rather than failing to add a
			// second one.
			if (text == null)
			{
				text = gameObject.AddComponent<Text>();
			}

			// First throws if no entry in the inherited list has this name, and takes the earliest
			// match when names repeat.
			var normal = list.First(a => a.name == presetName).normal;
			text.font = normal.font;
			text.fontSize = normal.size;
			// Line spacing comes from the fixed field, not from the preset.
			text.lineSpacing = lineSpacingValue;
			text.color = normal.color;
		}

	}
}
