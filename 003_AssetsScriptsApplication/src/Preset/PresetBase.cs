using System;

namespace Assets.Scripts.Application.Preset
{
	/// <summary>
	/// One named entry of a preset settings asset; PresetSettingsBase finds it by name.
	/// </summary>
	[Serializable]
	public class PresetBase
	{
		public string name;
	}
}
