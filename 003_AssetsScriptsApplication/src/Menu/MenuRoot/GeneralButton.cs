/*
 * Wraps a UIButton: Show and Hide toggle a root GameObject, Activate and Deactivate toggle the
 * button's interactable flag, and Awake forwards the button's clicks into an internal subject.
 */
using System;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public class GeneralButton:MonoBehaviour,IButton
	{
		[SerializeField]
		private GameObject root;
		[SerializeField]
		private UIButton button;
		
		private readonly Subject<Unit> onClicked = new Subject<Unit>();

		protected virtual void Awake()
		{
			if (button != null)
			{
				button.OnClickAsObservable().SubscribeWithState(onClicked,(_,s)=>
				{
					s.OnNext(Unit.Default);
				}).AddTo(this);
			}
		}

		public virtual void Show()
		{
			if (root != null) root.SetActive(true);
		}

		public virtual void Hide()
		{
			if (root != null) root.SetActive(false);
		}

		public void Activate()
		{
			if (button != null) button.interactable = true;
		}
		
		public void Deactivate()
		{
			if (button != null) button.interactable = false;
		}
		
		public IObservable<Unit> ObserveClicked()
		{
			return onClicked;
		}

		public IObservable<ContinuousDownEvent> ObserveContinuousDown(float borderSeconds=1f,float intervalSeconds=0.2f)
		{
			// Without a button the stream never emits, so callers can subscribe unconditionally.
			if (button == null) return Observable.Never<ContinuousDownEvent>();
			// The raw seconds value becomes a TimeSpan, for example 1.2 gives a ContinuousTime of
			// 1.2 seconds.
			return button.OnPointerContinuousDownAsObservable(borderSeconds,intervalSeconds).Select(x=>new ContinuousDownEvent()
			{
				ContinuousTime = TimeSpan.FromSeconds(x)
			});
		}
		
		public void EmurateClick()
		{
			// A button that is inactive in the hierarchy, disabled or non-interactable silently
			// ignores the emulated click.
			if (button != null && button.gameObject.activeInHierarchy && button.enabled && button.interactable)
				button.onClick.Invoke();
		}
		
	}
}
