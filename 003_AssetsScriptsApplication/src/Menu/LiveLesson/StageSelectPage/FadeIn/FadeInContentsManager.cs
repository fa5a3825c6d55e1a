/*
 * Coordinates staged fade-ins for a screen. Scan collects every FadeInContents under a root and
 * groups them by FadeInGroup, and Startup starts each item with the delay, interval and duration
 * configured for its group, calling back once all of them have finished. Per-group parameters are
 * set in the inspector and mapped into a dictionary on first use. Scan, Clear and disabling the
 * object reset the tracked items to alpha 0 before forgetting them.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.FadeIn
{
	using System.Collections.Generic;
	using System.Linq;

	using UnityEngine;


	public class FadeInContentsManager : MonoBehaviour
	{
		/// <summary>
		/// Timing for one group, in seconds, with each value limited to the range 0 to 1 in the
		/// inspector.
		/// </summary>
		[System.Serializable]
		public class Parameter
		{
			[SerializeField, Range(0.0f, 1.0f)]
			private float delay;

			[SerializeField, Range(0.0f, 1.0f)]
			private float duration;

			[SerializeField, Range(0.0f, 1.0f)]
			private float interval;


			public float Delay
			{
				get { return this.delay; }
			}

			public float Duration
			{
				get { return this.duration; }
			}

			public float Interval
			{
				get { return this.interval; }
			}
		}

		[SerializeField]
		[Header("タイトル")]
		private Parameter titleGroupParameter;

		[SerializeField]
		[Header("コマ")]
		private Parameter partsGroupParameter;

		[SerializeField]
		[Header("点線")]
		private Parameter routeGroupParameter;

		[SerializeField]
		[Header("プレート")]
		private Parameter plateGroupParameter;

		[SerializeField]
		[Header("ちびキャラ")]
		private Parameter chibiCharacterGroupParameter;

		[SerializeField]
		[Header("ポップアップ")]
		private Parameter popupGroupParameter;


		public Parameter TitleGroupParameter
		{
			get { return this.titleGroupParameter; }
		}

		public Parameter PartsGroupParameter
		{
			get { return this.partsGroupParameter; }
		}

		public Parameter RouteGroupParameter
		{
			get { return this.routeGroupParameter; }
		}

		public Parameter PlateGroupParameter
		{
			get { return this.plateGroupParameter; }
		}

		public Parameter ChibiCharacterGroupParameter
		{
			get { return this.chibiCharacterGroupParameter; }
		}

		public Parameter PopupGroupParameter
		{
			get { return this.popupGroupParameter; }
		}


		private Dictionary<FadeInGroup, Parameter> groupParameters;

		public Dictionary<FadeInGroup, Parameter> GroupParameters
		{
			get
			{
				// The map is created on first access and then cached.
				return this.groupParameters ?? (this.groupParameters = new Dictionary<FadeInGroup, Parameter>()
				{
					{ FadeInGroup.Title, this.TitleGroupParameter },
					{ FadeInGroup.Parts, this.PartsGroupParameter },
					{ FadeInGroup.Route, this.RouteGroupParameter },
					{ FadeInGroup.Plate, this.PlateGroupParameter },
					{ FadeInGroup.ChibiCharacter, this.ChibiCharacterGroupParameter },
					{ FadeInGroup.Popup, this.PopupGroupParameter },
				});
			}
		}

		Dictionary<FadeInGroup, List<FadeInContents>> _contents;
		public Dictionary<FadeInGroup, List<FadeInContents>> Contents
		{
			get
			{
				return this._contents ?? (this._contents = new Dictionary<FadeInGroup, List<FadeInContents>>());
			}
		}


		public void Scan(Transform scanRoot)
		{
			// Clearing first resets and forgets items from a previous scan.
			this.Clear();


			// Includes the root itself and, by Unity's default, skips inactive objects.
			var components = scanRoot.GetComponentsInChildren<FadeInContents>();

			foreach (FadeInGroup group in System.Enum.GetValues(typeof(FadeInGroup)))
			{
				var items = components.Where(c => c.Group == group);

				// Every enum value gets an entry, which is an empty list when no item uses that
				// group.
				this.Contents[group] = items.ToList();
			}
		}

		public void Startup(System.Action onComplete = null)
		{
			// n counts the items started; each completion decrements it, and the one that brings
			// it to 0 calls onComplete.
			var n = 0;

			System.Action lambda = () =>
			{
				// For example, three started items raise n to 3, and the third completion brings
				// it to 0; with no items at all, onComplete is never called.
				if ((--n) == 0)
				{
					if (onComplete != null)
					{
						onComplete.Invoke();
					}
				}
			};


			foreach (var item in this.Contents)
			{
				Parameter parameter;

				// Groups without a configured parameter are neither started nor counted.
				if (this.GroupParameters.TryGetValue(item.Key, out parameter) == false)
				{
					continue;
				}

				foreach (var content in item.Value)
				{
					++n;

					content.Startup(
						parameter.Delay,
						parameter.Interval,
						parameter.Duration,
						lambda);
				}
			}
		}

		public void Cleanup()
		{
			foreach (var item in this.Contents)
			{
				foreach (var content in item.Value)
				{
					content.Cleanup();
				}
			}
		}

		public void Clear()
		{
			// Cleanup runs first so the items about to be forgotten are set back to alpha 0.
			this.Cleanup();

			this.Contents.Clear();
		}

		private void OnDisable()
		{
			this.Clear();
		}
	}
}
