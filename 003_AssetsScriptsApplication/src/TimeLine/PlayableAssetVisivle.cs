/*
 * Timeline asset that, when the graph is built, resolves its scene object and gacha result manager
 * references. It passes them, together with its three visibility flags, into a new
 * PlayableBehaviourVisivle wrapped in a ScriptPlayable.
 */
using UnityEngine;
using UnityEngine.Playables;
using Assets.Scripts.Application.Menu.GachaResult;

namespace Assets.Scripts.Application.TimeLine
{
	[System.Serializable]
	public class PlayableAssetVisivle : PlayableAsset
	{
		public ExposedReference<GachaResultTimeLineManager> gachaResultTimeLineManager;
		public ExposedReference<GameObject> sceneObj;
		/// <summary>
		/// By default the object is hidden when the graph stops, stays visible on pause, and is not
		/// shown when the graph starts.
		/// </summary>
		public bool hideWhenStopped = true;
		public bool hideWhenPause = false;
		public bool showWhenStart = false;
		// Factory method that generates a playable based on this asset
		public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
		{
			var playable = new PlayableBehaviourVisivle();
			playable.gachaResultTimeLineManager = gachaResultTimeLineManager.Resolve(graph.GetResolver());
			playable.sceneObj = sceneObj.Resolve(graph.GetResolver());
			playable.hideWhenStopped = hideWhenStopped;
			playable.hideWhenPause = hideWhenPause;
			playable.showWhenStart = showWhenStart;
			return ScriptPlayable<PlayableBehaviourVisivle>.Create(graph, playable);
		}
	}
}
