/*
 * Friend-point gacha layout that keeps the comma-formatted friend-point total in step with the
 * user's stored data and configures the single and lump draw buttons for the gacha's current
 * option.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Gacha.Dialog;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.Gacha.Layout
{
	public class FriendGachaLayout : MonoBehaviour
	{
		[SerializeField] private Text friendPoint;
		[SerializeField] private GachaButton single;
		[SerializeField] private GachaButton lump;
		[SerializeField] private GameObject freeOnce;
		
		public List<GachaButton> Buttons
		{
			get
			{
				return new List<GachaButton>
				{
					this.single,
					this.lump,
				};
			}
		}

		private void Awake()
		{
			// Subscribes to user-data updates for the life of this object, then shows the current
			// value at once.
			UserService.OnUpdateStoredDataAsObserval("user")
				.Subscribe(_ => 
				{
					this.SetFriendPoint(UserService.StoredData.user.friend_point);
				})
				.AddTo(this);
			
			this.SetFriendPoint(UserService.StoredData.user.friend_point);
		}

		private void SetFriendPoint(long point)
		{
			this.friendPoint.text = GachaUtil.NumToCommaStr(point);
		}

		public void SetLayout(Model.Gacha gacha, Quanonia.GachaOption option)
		{
			var singleBtn = gacha.Single(option, false);
			this.single.SetButton(singleBtn);

			this.freeOnce.SetActive(singleBtn.IsFree());
			
			// A free single draw shows the free marker and hides the lump button. Otherwise the
			// lump button gets its element.
			if (singleBtn.IsFree())
			{
				this.lump.gameObject.SetActive(false);
			}
			else
			{
				this.lump.SetButton(gacha.Lump(option));
			}
		}
	}
}
