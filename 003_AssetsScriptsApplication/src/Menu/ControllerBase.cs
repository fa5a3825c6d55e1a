/*
 * Runs the OnInitailize hook only on the first Initialize call; Reset clears the flag so that the
 * next Initialize runs the hook again.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu
{
	public class ControllerBase : MonoBehaviour
	{

		private bool initialize = false;
		public bool IsInitialize { get {return this.initialize; } }

		public void Initialize()
		{
			if (!IsInitialize) {
				this.initialize = true;
				this.OnInitailize ();
			}
                
		}

		protected virtual void OnInitailize()
		{

		}

		protected virtual void Reset () {
			this.initialize = false;
		}
	}
}
