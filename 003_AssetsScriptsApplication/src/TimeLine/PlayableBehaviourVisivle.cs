using UnityEngine;
using UnityEngine.Playables;
using Assets.Scripts.Application.Menu.GachaResult;

namespace Assets.Scripts.Application.TimeLine
{
	public class PlayableBehaviourVisivle : PlayableBehaviour
	{
		public GachaResultTimeLineManager gachaResultTimeLineManager;
		public GameObject sceneObj;
		public bool hideWhenStopped;
		public bool hideWhenPause = false;
		public bool showWhenStart = false;

		// Called when the owning graph starts playing
		public override void OnGraphStart (Playable playable)
		{
			if (showWhenStart) {
				VisibilityObjectsAdd (true);
			}
		}

		// Called when the owning graph stops playing
		public override void OnGraphStop (Playable playable)
		{
			if (hideWhenStopped) {
				VisibilityObjectsAdd (false);
			}
		}


		// Called when the state of the playable is set to Play
		public override void OnBehaviourPlay (Playable playable, FrameData info)
		{
			// Every play marks the object visible, whatever the flags say.
			VisibilityObjectsAdd (true);
		}

		// Called when the state of the playable is set to Paused
		public override void OnBehaviourPause (Playable playable, FrameData info)
		{
			if (hideWhenPause) {
				VisibilityObjectsAdd (false);
			}
		}

		// Called each frame while the state is set to Play
		public override void PrepareFrame (Playable playable, FrameData info)
		{
		}

		/// <summary>
		/// Writes the wanted visibility into the manager's list instead of touching the object
		/// directly. An object already listed can only be switched to visible here, so hiding it
		/// has no effect. A new entry with the requested value is added only when no entry holds
		/// sceneObj.
		/// </summary>
		void VisibilityObjectsAdd (bool visibility)
		{
			var flagAdded = false;
			foreach (var obj in gachaResultTimeLineManager.visibilityObjects) {
				if (sceneObj == obj.obj) {
					flagAdded = true;
					if (visibility) {
						obj.visibility = visibility;
					}
				}
			}
			if (!flagAdded) {
				var visibilityState = new VisibilityState ();
				visibilityState.obj = sceneObj;
				visibilityState.visibility = visibility;
				gachaResultTimeLineManager.visibilityObjects.Add (visibilityState);
			}
		}

	}
}
