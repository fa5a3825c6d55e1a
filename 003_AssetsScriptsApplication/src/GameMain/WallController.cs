/*
 * Shows or hides each of a cell's four wall sprites; each flag switches the GameObject on the
 * matching side, so any mix of sides can be set in one call.
 */
using UnityEngine;
using Holoville.HOTween;

namespace Assets.Scripts.Application.GameMain {
	public class WallController : MonoBehaviour {

		[SerializeField]
		SpriteRenderer up;

		[SerializeField]
		SpriteRenderer down;

		[SerializeField]
		SpriteRenderer left;

		[SerializeField]
		SpriteRenderer right;

		public void InitializeWall(bool up, bool down, bool left, bool right) {
			this.up.gameObject.SetActive (up);
			this.down.gameObject.SetActive (down);
			this.left.gameObject.SetActive (left);
			this.right.gameObject.SetActive (right);
		}
	}
}
