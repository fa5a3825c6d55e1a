using UnityEngine;

namespace Assets.Scripts.Application.Menu.Event.Model
{
	/// <summary>
	/// What an event's top screen shows, loaded by EventSceneManager.Load: the player's standing
	/// from the server, the event's master, its logo, and the chapter to open (0: the one chosen
	/// last).
	/// </summary>
	public class EventTopData
	{
		public Proto.FeatureTop feature;

		public Quanonia.Feature master;

		public Texture logo;

		public long chapterId;
	}
}
