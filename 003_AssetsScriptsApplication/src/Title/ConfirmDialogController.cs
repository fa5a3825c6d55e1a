/*
 * Two-button confirm dialog: either button closes it and returns a Hashtable whose "confirm" entry
 * is true for the confirm button and false for cancel. While the dialog is open, the back key is
 * redirected to the cancel button, or to the confirm button when there is no cancel button.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using UI = Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Title
{
	public class ConfirmDialogController : DialogControllerBase
	{
		#region Member Variables

		#region Layout Components

		[SerializeField]
		UI.UIButton confirmButton;

		[SerializeField]
		UI.UIButton cancelButton;

		IDisposable backKeyEvent;

		#endregion

		#endregion


		#region Common

		public override void Initialize()
		{
			base.Initialize();

			if(confirmButton != null)
			{
				confirmButton.onClick.AddListener(() => { this.CloseController(true); });
			}
			if(cancelButton != null)
			{
				cancelButton.onClick.AddListener(() => { this.CloseController(false); });
			}
		}

		public override void StartController(object param, Action<Hashtable> returnCallback)
		{
			// Disposes any redirect left from an earlier open, so starting the dialog again does
			// not keep two redirects alive.
			if(backKeyEvent != null){
				backKeyEvent.Dispose();
				backKeyEvent = null;
			}

			if(cancelButton != null){
				backKeyEvent = BackKeyEvent.AsInterface().RedirectTo(cancelButton);
			}else if(confirmButton != null){
				backKeyEvent = BackKeyEvent.AsInterface().RedirectTo(confirmButton);
			}


			base.StartController(param, returnCallback);
		}

		void CloseController(bool confirm)
		{
			// The back-key redirect is released before the dialog ends, whichever button closed
			// it.
			if(backKeyEvent != null){
				backKeyEvent.Dispose();
				backKeyEvent = null;
			}

			Hashtable returnData = new Hashtable();
			returnData.Add("confirm", confirm);
			this.EndController(returnData);
		}
		#endregion
	}
}
