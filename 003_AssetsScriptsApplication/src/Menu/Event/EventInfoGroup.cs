using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Event
{
	/// <summary>
	/// The player's standing in the event on its top screen: the event points gained and the rank
	/// ("-" while unranked).
	/// </summary>
	public class EventInfoGroup : MonoBehaviour, IDisposable
	{
		[SerializeField]
		private Text pointText;

		[SerializeField]
		private Text rankText;

		public void Setup(Proto.FeatureTop feature)
		{
			pointText.text = feature.ep.ToString("#,0");
			rankText.text = feature.rank > 0 ? feature.rank.ToString("#,0") : "-";
		}

		public void Dispose()
		{
			pointText.text = string.Empty;
			rankText.text = string.Empty;
		}
	}
}
