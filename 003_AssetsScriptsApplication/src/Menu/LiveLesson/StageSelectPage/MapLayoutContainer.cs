/*
 * Holds the map layout prefabs and instantiates one by index, exposing them to the base container
 * as plain game objects.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
	using System.Collections.Generic;
	using System.Linq;

	using UnityEngine;


	public class MapLayoutContainer : Base.PrefabContainerBase
	{
		[SerializeField]
		private List<MapLayout> layouts;

		public List<MapLayout> Layouts
		{
			get { return this.layouts; }
		}


		protected override IEnumerable<GameObject> Prefabs
		{
			get { return this.Layouts.Select(layout => layout.gameObject); }
		}


		public MapLayout CreateInstance(int index, Transform parent)
		{
			// An out-of-range index returns null instead of throwing.
			if (index < 0 || index >= this.Layouts.Count)
			{
				return null;
			}

			var origin = this.Layouts[index];

			if (origin == null)
			{
				return null;
			}


			var instance =
				this.CreateInstance(origin.gameObject, parent);

			if (instance == null)
			{
				return null;
			}


			var layout =
				instance.GetComponent<MapLayout>();

			// An instance without a MapLayout component is destroyed before null is returned, so
			// nothing is left under the parent.
			if (layout == null)
			{
				this.DestroyInstance(instance);

				return null;
			}


			return layout;
		}
	}
}
