/*
 * Dialog holding a grid list of bonus entries and a close button. SetOnClickButtonAction wires the
 * close action and redirects the device back key to the same button; when the closing animation
 * ends, that redirect is disposed, the stored end action runs, and the base dialog callback runs
 * last.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	internal class WindowBonusUtilityListViewGroupController : DialogBase
	{
		[SerializeField]
		private GridLayoutGroup content;

		[SerializeField]
		private UIButton buttonClose;

		private IDisposable deviceReturnbutton;

		private UnityAction endAction;

		public GridLayoutGroup GetListViewContent()
		{
			return this.content;
		}

		public void SetOnClickButtonAction(UnityAction action)
		{
			this.buttonClose.onClick.AddListener(action);
			this.deviceReturnbutton = BackKeyEvent.AsInterface().RedirectTo(this.buttonClose);
		}

		public void SetEndAnimationAction(UnityAction action)
		{
			this.endAction = action;
		}

		public override void EndAnimationCallBack()
		{
			// The back-key redirect is released before the end action runs, so the key no longer
			// presses this button.
			if (this.deviceReturnbutton != null)
			{
				this.deviceReturnbutton.Dispose();
				this.deviceReturnbutton = null;
			}
			if (this.endAction != null)
			{
				this.endAction();
			}
			base.EndAnimationCallBack();
		}

		public void SetMask(InteractableMask mask)
		{
			this.buttonClose.InteractableMask = mask;
		}
	}
}
