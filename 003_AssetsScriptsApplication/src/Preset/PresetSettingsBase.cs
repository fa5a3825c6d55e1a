/*
 * Loads one preset list asset from Resources on the first request and indexes its entries by name,
 * so presets can be looked up with the string indexer.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application.Preset
{
	public class PresetSettingsBase<T> : ScriptableObject where T : PresetBase
	{
		/// <summary>
		/// Statics of a generic class are separate for each T, so each preset type caches its own
		/// asset.
		/// </summary>
		private static PresetSettingsBase<T> instance;

		[SerializeField]
		protected List<T> list;

		private Dictionary<string, T> dict;

		public static PresetSettingsBase<T> Load(string path)
		{
			if (instance == null)
			{
				instance = Resources.Load<PresetSettingsBase<T>>(path);
				// ToDictionary throws if two presets share a name.
				instance.dict = instance.list.ToDictionary(preset => preset.name, preset => preset);
			}

			return instance;
		}

		public T this[string key]
		{
			get
			{
				return dict[key];
			}
		}
	}
}
