/*
 * Keeps an inspector-set list of slot transforms. Setup detaches the children of every non-null
 * slot and hides it, and GetPosition shows a slot again and returns it for new content.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
	public class MapLayout : MonoBehaviour
	{
		[SerializeField]
		private List<RectTransform> positions;

		private RectTransform rectTransform;

		public List<RectTransform> Positions
		{
			get
			{
				return this.positions;
			}
		}

		public RectTransform RectTransform
		{
			get
			{
				// The component is looked up once and then reused.
				return rectTransform ?? (rectTransform = GetComponent<RectTransform>());
			}
		}

		public void Setup()
		{
			foreach (var block in this.Positions)
			{
				if (block == null)
					continue;
				
				block.DetachChildren();
				block.gameObject.SetActive(false);
			}
		}
		
		public RectTransform GetPosition(int index)
		{
			// An out-of-range index returns null; with three slots, index 3 or -1 gives null.
			if(index<0 || index>=Positions.Count)
				return null;

			var pos = Positions[index];
			pos.gameObject.SetActive(true);
			return pos;
		}
	}
}
