/*
 * Wraps a shop button, exposing its click stream and setting the price label shown on it.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaShopButton : MonoBehaviour
	{
		[SerializeField] private UIButton button;
		[SerializeField] private Text price;
		
		public IObservable<Unit> OnClickAsObservable()
		{
			return this.button.OnClickAsObservable();
		}

		public void SetPrice(string price)
		{
			this.price.text = price;
		}
	}
}
