/*
 * Holds the size, padding and alignment parsed from a style string such as "size:100x50; padding:4
 * 8; align:MiddleCenter". Parse produces an Attr, and RectOffset turns its padding into a layout
 * offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Notify.Html {
	/** スタイル属性 */
	public struct Attr {
		/** デフォルト属性 */
		public static readonly Attr Default = new Attr(Vector2.zero, Vector4.zero, TextAnchor.UpperLeft);
		/** アラインメント */
		private static readonly IEnumerable<TextAnchor> anchors =
			Enum.GetValues(typeof(TextAnchor)).Cast<TextAnchor>();

		/** サイズ */
		public readonly Vector2 size;
		/** パディング */
		public readonly Vector4 padding;
		/** アラインメント */
		public readonly TextAnchor align;

		public Attr(Vector2 size, Vector4 padding, TextAnchor align) {
			this.size = size;
			this.padding = padding;
			this.align = align;
		}

		/** 属性を解析 */
		public static Attr Parse(string style) {
			Vector2 size = Vector2.zero;
			Vector4 padding = Vector4.zero;
			TextAnchor align = TextAnchor.UpperLeft;
			// Entries are split on ';' and then ':', and any entry that is not exactly one key and
			// one value is skipped.
			string[][] attrs = style.Split(';').Select(s => s.Split(':')).ToArray();
			foreach (var attr in attrs) {
				if (attr.Length != 2) {
					continue;
				}
				string key = attr[0].Trim();
				string value = attr[1].Trim();
				// Keys are matched without regard to case, and unknown keys are ignored.
				switch (key.ToLower()) {
					case "size":
						float temp;
						float height;
						// Size must be "width x height"; any other form discards the whole style
						// and returns Default.
						string[] sizeValues = value.Split('x').Select(s => s.Trim()).ToArray();
						if (sizeValues.Length == 2) {
							if (float.TryParse(sizeValues[0], out temp) && float.TryParse(sizeValues[1], out height)) {
								size = new Vector2(temp, height);
							}
							else {
								Debug.LogErrorFormat("invalid style {0}:{1}", key, value);
								return Default;
							}
						}
						else {
							Debug.LogErrorFormat("invalid style {0}:{1}", key, value);
							return Default;
						}
						break;
					case "padding":
						string[] paddingValues = value.Split(' ').Select(s => s.Trim()).ToArray();
						List<float> paddings = new List<float>();
						foreach (string paddingValue in paddingValues) {
							if (float.TryParse(paddingValue, out temp)) {
								paddings.Add(temp);
							}
							else {
								Debug.LogErrorFormat("invalid style {0}:{1}", key, value);
								return Default;
							}
						}
						int length = paddings.Count;
						//css準拠
						if (length == 1) {
							padding = new Vector4(paddings[0], paddings[0], paddings[0], paddings[0]);
						}
						else if (length == 2) {
							padding = new Vector4(paddings[1], paddings[1], paddings[0], paddings[0]);
						}
						else if (length == 3) {
							padding = new Vector4(paddings[1], paddings[1], paddings[0], paddings[2]);
						}
						else if (length == 4) {
							padding = new Vector4(paddings[3], paddings[1], paddings[0], paddings[2]);
						}
						else {
							Debug.LogErrorFormat("invalid style {0}:{1}", key, value);
							return Default;
						}
						break;
					case "align":
						string lower = value.ToLower();
						// The value is compared with TextAnchor names ignoring case, such as
						// "middlecenter". If no name matches, align stays UpperLeft and no error
						// is logged.
						foreach (TextAnchor anchor in anchors) {
							if (lower == anchor.ToString().ToLower()) {
								align = anchor;
								break;
							}
						}
						break;
				}
			}
			return new Attr(size, padding, align);
		}

		/** RectOffsetに変換 */
		public RectOffset RectOffset() {
			// The int casts truncate fractional padding values.
			return new RectOffset((int)padding.x, (int)padding.y, (int)padding.z, (int)padding.w);
		}

		public override string ToString() {
			return string.Format(
				"[Attr]size:{0}, padding:{1}, align:{2}",
				size, padding, align
			);
		}
	}
}
