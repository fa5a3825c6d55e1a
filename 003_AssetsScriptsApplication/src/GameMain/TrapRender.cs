/*
 * Render for a trap cell, holding two sprite references for its turn and decline counts.
 */
using Holoville.HOTween;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain {
	public class TrapRender : GimmickRenderBase {

		[SerializeField]
		SpriteRenderer turnCount;

		[SerializeField]
		SpriteRenderer declineCount;

		public void InitializeCount(int declineCount){
		}
	}
}
