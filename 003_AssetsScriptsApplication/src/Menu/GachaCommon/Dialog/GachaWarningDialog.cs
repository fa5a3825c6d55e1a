using System;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.GachaCommon.Dialog
{
	/// <summary>
	/// Tells the user the coins are not enough; its payment button closes it and runs OnPayment.
	/// </summary>
	public class GachaWarningDialog : GachaDialogBase
	{
		[SerializeField]
		private UIButton paymentButton;

		public Action OnPayment { get; set; }

		private void Start()
		{
			if (paymentButton != null)
			{
				paymentButton.onClick.AsObservable().Take(1).Subscribe(_ =>
				{
					ReqEndDialog();
					if (OnPayment != null)
					{
						OnPayment();
					}
				}).AddTo(this);
			}
		}
	}
}
