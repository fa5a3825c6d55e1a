using System;
using Assets.Scripts.Application.Menu.Common;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Icon
{
	/// <summary>
	/// A reward icon put into a list node's content, drawn with the list's texture maker. Dispose
	/// gives the icon back.
	/// </summary>
	public class RewardIconBase : IDisposable
	{
		private RewardIconController icon;

		public RewardIconBase(Quanonia.Reward reward, Transform content, TextureMakerController textureMaker)
		{
			icon = RewardIconController.Create(reward, content, textureMaker);
		}

		/// <summary>
		/// Hides this icon while the node shows the next one.
		/// </summary>
		public void HidePrevIcon()
		{
			if (icon != null)
			{
				icon.gameObject.SetActive(false);
			}
		}

		public void Dispose()
		{
			if (icon != null)
			{
				icon.Dispose();
				icon = null;
			}
		}
	}
}
