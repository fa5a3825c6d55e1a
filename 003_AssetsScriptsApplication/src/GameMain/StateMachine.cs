using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	/// <summary>
	/// Passed unchanged through every SendMessage. A handler sets shouldThrowEventToParent to false
	/// to stop CallEvent from climbing further.
	/// </summary>
	public class StateEventContext
	{
		public GameObject sender;
		public object obj;
		public bool shouldThrowEventToParent = true;
	}

	/// <summary>
	/// StateMachine base class
	/// </summary>
	public class StateMachine : MonoBehaviour
	{
		private StateMachine currentSubState;
		public StateMachine CurrentSubState
		{
			get { return this.currentSubState; }
		}

		private StateMachine cachedRootStateMachine = null;

		private bool isRoot = true;

		private List<StateMachine> subStates = new List<StateMachine>();

		/// <summary>
		/// A state whose parent object holds a StateMachine starts inactive and waits for
		/// ChangeSubState. Any other state is a root and enters itself here.
		/// </summary>
		public void Awake()
		{
			var parent = this.transform.parent;
			if (parent)
			{
				var parentState = parent.GetComponent<StateMachine>();
				if (parentState)
				{
					this.gameObject.SetActive(false);
				}
				else
				{
					this.OnStateEnter();
				}
			}
			else
			{
				this.OnStateEnter();
			}
		}

		/// <summary>
		/// Runs on the first ChangeSubState. It registers only direct children that carry a
		/// StateMachine and deactivates them.
		/// </summary>
		void InitializeSubState()
		{
			foreach (Transform trans in this.transform)
			{
				var substate = trans.GetComponent<StateMachine>();
				if (substate)
				{
					substate.isRoot = false;
					this.subStates.Add(substate);
					trans.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Change sub state by type. return null if that state is already active.
		/// </summary>
		public StateMachine ChangeSubState<T>(object arg = null)
		{
			// Returns null when the current sub state is already T, and nothing is exited or
			// re-entered.
			if (this.currentSubState && this.currentSubState is T)
			{
				return null;
			}
			if (this.subStates.Count == 0)
			{
				this.InitializeSubState();
			}

			StateMachine newSubState;

			StateMachine state =
				this.subStates.Find(a => a is T);
			if (state == null)
			{
				// A type with no registered instance gets a new child GameObject named after the
				// type.
				newSubState = CreateSubState<T>(this.transform);

				this.subStates.Add(newSubState);
			}
			else
			{
				newSubState = state;
			}
			var activeState = this.currentSubState;

			// Exits from the deepest active state upward to this one, deactivating each and
			// clearing its parent's pointer. Children therefore exit before their parents.
			if (activeState)
			{
				while (activeState.currentSubState)
				{
					activeState = activeState.currentSubState;
				}

				while (activeState && activeState != this)
				{
					activeState.OnStateExit();
					activeState.gameObject.SetActive(false);
					activeState = activeState.GetParentStateMachine();
					if (activeState)
					{
						activeState.currentSubState = null;
					}
				}
			}
			this.currentSubState = newSubState;
			this.currentSubState.gameObject.SetActive(true);
			this.currentSubState.gameObject.SetActive(true);
			// A null arg calls the parameterless overload, so OnStateEnter(object) never receives
			// null.
			if (arg != null)
			{
				this.currentSubState.OnStateEnter(arg);
			}
			else
			{
				this.currentSubState.OnStateEnter();
			}
			return this.currentSubState;
		}

		/// <summary>
		/// Change type of StateMachine that GetParentState returns.
		/// </summary>
		public StateMachine ChangeState<T>(object arg = null)
		{
			// On a root this returns null and the change is ignored.
			var parentSM = this.GetParentStateMachine();
			return parentSM ? parentSM.ChangeSubState<T>(arg) : null;
		}

		static StateMachine CreateSubState<T>(Transform parent)
		{
			var type = typeof(T);
			var subState = new GameObject(type.ToString());

			subState.transform.parent = parent;

			var subStateMachine = subState.AddComponent(type) as StateMachine;
			if (subStateMachine)
			{
				subStateMachine.isRoot = false;
			}
			return subStateMachine;
		}

		/// <summary>
		/// Returns parent StateMachine based on transform structure
		/// </summary>
		public StateMachine GetParentStateMachine()
		{
			// isRoot stays true for any state neither registered nor created as a sub state.
			if(this.isRoot)
				return null;
			if (this.transform.parent)
			{
				return this.transform.parent.GetComponent<StateMachine>() as StateMachine;
			}
			return null;
		}

		public StateMachine GetSubState<T>()
		{
			return this.subStates.Find(a => a is T);
		}

		/// <summary>
		/// Returns root StateMachine based on transform structure
		/// </summary>
		public StateMachine GetRootStateMachine()
		{
			// Cached on the first call, so later reparenting is not reflected.
			if (this.cachedRootStateMachine)
			{
				return this.cachedRootStateMachine;
			}
			this.cachedRootStateMachine = this;
			while (this.cachedRootStateMachine.GetParentStateMachine() != null)
			{
				this.cachedRootStateMachine = this.cachedRootStateMachine.GetParentStateMachine();
			}
			return this.cachedRootStateMachine;
		}

		/// <summary>
		/// Return current active StateMachine from this
		/// </summary>
		/// <returns>The state machine.</returns>
		public StateMachine GetActiveState()
		{
			var state = this.currentSubState;
			while (state != null && state.CurrentSubState)
			{
				state = state.currentSubState;
			}
			return state;
		}

		/// <summary>
		/// Check if state is active from this state machine
		/// </summary>
		/// <returns><c>true</c> if this state is active from now; otherwise, <c>false</c>.</returns>
		public bool IsActiveState<T>()
		{
			var state = this.GetActiveState();
			return state is T;
		}

		/// <summary>
		/// Returns active state path separating with . 
		/// </summary>
		/// <example>
		/// GameMain.GameMainMenuState.MenuState.HomeState.MenuCoverState
		/// </example>
		public string GetStatePath()
		{
			var stack = new ArrayList();
			for (var state = this.GetActiveState(); state != null; state = state.GetParentStateMachine())
			{
				stack.Add(state.gameObject.name);
			}
			// Names are gathered from the deepest state up to the root, then reversed so the root
			// comes first.
			stack.Reverse();
			return string.Join(".", (string[])stack.ToArray(typeof(string)));
		}

		/// <summary>
		/// Broadcast event to all of subStates. And this always will call.
		/// BroadCastEvent("On");
		/// void On(StateEventContext arg) { _ON_CODE_ }
		/// </summary>
		public void BroadCastEvent(string message, StateEventContext context = null)
		{
			this.BroadcastMessage(message, context, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// Call event to current active states. 
		/// CallEvent("On");
		/// void On(StateEventContext context) { _ON_CODE_ }
		/// </summary>
		public void CallEvent(string message, StateEventContext context = null)
		{
			if (context == null)
			{
				context = new StateEventContext();
			}

			// Delivers to the deepest active state first, then to each parent up to the root,
			// including states above this one. It stops early once a handler clears
			// shouldThrowEventToParent.
			var activeState = this.currentSubState;

			if (activeState)
			{
				while (activeState.currentSubState)
				{
					activeState = activeState.currentSubState;
				}
				activeState.SendMessage(message, context, SendMessageOptions.DontRequireReceiver);
				while (context.shouldThrowEventToParent && activeState.GetParentStateMachine())
				{
					activeState = activeState.GetParentStateMachine();
					activeState.SendMessage(message, context, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (context.shouldThrowEventToParent)
				this.SendMessage(message, context, SendMessageOptions.DontRequireReceiver);
		}

		protected virtual void OnStateEnter()
		{
		}

		protected virtual void OnStateEnter(object obj)
		{

		}

		protected virtual void OnStateExit()
		{
		}
	}
}
