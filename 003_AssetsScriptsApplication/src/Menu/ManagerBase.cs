using System;
using System.Collections;
using Assets.Scripts.Application.Transision;
using UnityEngine;

namespace Assets.Scripts.Application.Menu
{
	/// <summary>
	/// Base of a menu screen's manager. Its scene class starts it with StartScene and ends when
	/// IsDone turns true; SetNextScene chooses where the sequence goes next.
	/// </summary>
	public class ManagerBase : MonoBehaviour
	{
		/// <summary>
		/// The scene this manager runs for, set by StartScene.
		/// </summary>
		protected Scene.Base thisScene;

		protected bool initialize;

		/// <summary>
		/// The root object of the screen's nodes.
		/// </summary>
		[SerializeField]
		protected GameObject root;

		private Func<bool> isInterruptNextScene;

		private Func<IEnumerator> interruptNextScene;

		private Func<string, string> redirectNextScene;

		public bool IsDone { get; set; }

		public virtual void StartScene(Scene.Base scene)
		{
			thisScene = scene;
			// The shared header and footer take this screen's settings, and the footer's buttons
			// move through this manager.
			var sequence = scene.SequenceComponent;
			MenuResourceManager.ResetCommonMenu(sequence != null ? sequence.GetCurrentName() : null, this);
		}

		public virtual IEnumerator EndScene()
		{
			EndSceneImmediately();
			yield break;
		}

		/// <summary>
		/// What EndScene does, at once, for a manager whose own EndScene does not wait.
		/// </summary>
		protected void EndSceneImmediately()
		{
			SetInterruptNextScene(null, null);
			SetInterruptNextScene(null);
		}

		public virtual IEnumerator LoadResource()
		{
			yield break;
		}

		public Scene.Base GetScene()
		{
			return thisScene;
		}

		public T GetScene<T>() where T : Scene.Base
		{
			return thisScene as T;
		}

		public void SetSceneArg<T>(T value)
		{
			thisScene.SetSceneArg(value);
		}

		public void SetJumpArg<T>(T value)
		{
			thisScene.SetJumpArg(value);
		}

		public void SetJumpArg<T>(int index, T value)
		{
			thisScene.SetJumpArg(index, value);
		}

		/// <summary>
		/// While isInterrupt answers true, a SetNextScene that checks interrupts runs interrupt to
		/// its end before the move is made and IsDone set. Nulls remove the interrupt.
		/// </summary>
		public void SetInterruptNextScene(Func<bool> isInterrupt, Func<IEnumerator> interrupt)
		{
			isInterruptNextScene = isInterrupt;
			interruptNextScene = interrupt;
		}

		/// <summary>
		/// While set, every sequence asked for by SetNextScene is replaced by the one redirect
		/// gives for it, e.g. to go through a tutorial's own sequences. Null removes it.
		/// </summary>
		public void SetInterruptNextScene(Func<string, string> redirect)
		{
			redirectNextScene = redirect;
		}

		/// <summary>
		/// Sets the jump to sequenceName, or a step back when it is null. Answers false for a
		/// sequence that does not exist, and for a move held by the interrupt, which then moves by
		/// itself once the interrupt has run.
		/// </summary>
		public bool SetNextScene(string sequenceName, TransisionAnimationController transision = null, bool checkInterrupt = false)
		{
			if (thisScene == null)
			{
				return false;
			}
			if (sequenceName != null && redirectNextScene != null)
			{
				sequenceName = redirectNextScene(sequenceName);
			}
			if (sequenceName != null && (thisScene.SequenceComponent == null || !thisScene.SequenceComponent.IsExist(sequenceName)))
			{
				return false;
			}
			if (checkInterrupt && isInterruptNextScene != null && interruptNextScene != null && isInterruptNextScene())
			{
				StartCoroutine(InterruptNextScene(sequenceName, transision));
				return false;
			}

			MoveNextScene(sequenceName, transision);
			return true;
		}

		private IEnumerator InterruptNextScene(string sequenceName, TransisionAnimationController transision)
		{
			yield return interruptNextScene();
			MoveNextScene(sequenceName, transision);
			IsDone = true;
		}

		private void MoveNextScene(string sequenceName, TransisionAnimationController transision)
		{
			if (sequenceName == null)
			{
				thisScene.SetState(Scene.Base.State.Back);
			}
			else
			{
				thisScene.SetState(Scene.Base.State.Jump, sequenceName);
			}
			if (transision != null)
			{
				thisScene.TransisionController = transision;
			}
			// The footer and header of the next screen are prepared while this one fades out.
			MenuResourceManager.ResetCommonMenu(sequenceName);
		}
	}
}
