using System;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.GachaCommon.Dialog
{
	/// <summary>
	/// Asks before a draw: which gacha, how many cards, what it costs. OK closes the dialog and
	/// starts the purchase; cancel only closes it.
	/// </summary>
	public class GachaConfirmDialog : GachaDialogBase
	{
		[SerializeField]
		private Text title;

		[SerializeField]
		private Text lotLabel;

		[SerializeField]
		private Text price;

		[SerializeField]
		private UIButton okButton;

		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		private void OnDestroy()
		{
			compositeDisposable.Dispose();
		}

		public void Set(GachaElement element, Action<GachaElement> onPurchase)
		{
			compositeDisposable.Clear();
			if (title != null) { title.text = element.gacha.master.name; }
			if (lotLabel != null) { lotLabel.text = element.ButtonLotLabel(); }
			if (price != null) { price.text = GachaUtil.NumToCommaStr(element.price); }
			if (okButton != null)
			{
				okButton.onClick.AsObservable().Take(1).Subscribe(_ =>
				{
					ReqEndDialog();
					onPurchase(element);
				}).AddTo(compositeDisposable);
			}
		}
	}
}
