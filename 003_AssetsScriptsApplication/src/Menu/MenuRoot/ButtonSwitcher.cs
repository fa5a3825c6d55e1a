/*
 * Presents one logical button as two alternative visuals: an interactive GeneralButton for the
 * Active state and a plain GameObject for the Inactive state. Show, Hide, Activate and Deactivate
 * only write two reactive properties. A subscription made in Awake combines those properties and
 * toggles the children. Only clicks on the active-state button reach ObserveClicked subscribers.
 */
using System;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public class ButtonSwitcher : MonoBehaviour,IButton
	{
		private readonly ReactiveProperty<Visibilities> visibility=new ReactiveProperty<Visibilities>(Visibilities.Invisible);
		/// <summary>
		/// Starts at 0, which is neither Active nor Inactive, so Awake can tell whether Activate or
		/// Deactivate already ran before it and keep that choice.
		/// </summary>
		private readonly ReactiveProperty<States> state=new ReactiveProperty<States>((States) 0);
		
		[SerializeField]
		private States defaultState = States.Inactive;
		[SerializeField]
		private GeneralButton buttonInActive;
		[SerializeField]
		private GameObject buttonInInactive;
		
		private readonly Subject<Unit> onClicked = new Subject<Unit>();

		private void Awake()
		{
			if (state.Value == 0) state.Value = defaultState;
			if (buttonInActive != null)
			{
				// Hidden but made interactable, so from here on only its Show and Hide calls in
				// the subscription below change it.
				buttonInActive.Hide();
				buttonInActive.Activate();
			}
			if (buttonInInactive != null) buttonInInactive.SetActive(false);
			
			visibility.Mix(state,Visibilities.Visible,default(States),true)
				.SubscribeWithState2(buttonInActive,buttonInInactive,(x,_buttonInActive,_buttonInInactive)=>
				{
					// Item1 carries the visibility and Item2 the state. For example, Visible with
					// Inactive shows only buttonInInactive, while Invisible hides both whatever
					// the state.
					if (x.Item1 == Visibilities.Visible)
					{
						if (x.Item2 == States.Active)
						{
							if (_buttonInActive != null)
							{
								_buttonInActive.Show();
								_buttonInActive.Activate();
							}

							if (_buttonInInactive != null) _buttonInInactive.SetActive(false);
						}
						else
						{
							if (_buttonInActive != null) _buttonInActive.Hide();
							if (_buttonInInactive != null) _buttonInInactive.SetActive(true);
						}
					}
					else
					{
						if (_buttonInActive != null) _buttonInActive.Hide();
						if (_buttonInInactive != null) _buttonInInactive.SetActive(false);
					}
				}).AddTo(this);
			
			if (buttonInActive != null)
			{
				buttonInActive.ObserveClicked().SubscribeWithState(onClicked,(_,s)=>
				{
					s.OnNext(Unit.Default);
				}).AddTo(this);
			}
		}
		
		public void Show()
		{
			visibility.Value = Visibilities.Visible;
		}
		
		public void Hide()
		{
			visibility.Value = Visibilities.Invisible;
		}

		public void Activate()
		{
			state.Value = States.Active;
		}
		public void Deactivate()
		{
			state.Value = States.Inactive;
		}
		public IObservable<Unit> ObserveClicked()
		{
			return onClicked;
		}

		[Serializable]
		enum States
		{
			Active=1,
			Inactive=2,
		}

		enum Visibilities
		{
			Visible=0,
			Invisible=1,
		}
	}
}
