/*
 * Puts one item's fields on its row's UI parts and exposes the row's use and sell clicks. An
 * unassigned button gives a stream that never emits. The icon is loaded through TextureLoader
 * under a handle, and the row frees that handle when the icon changes or the row is destroyed.
 */
using System;
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using Assets.Scripts.Application.Menu.MenuRoot;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// One element of the item list: name, description, icon, count and the use and sell buttons.
	/// Unassigned parts are skipped.
	/// </summary>
	public class ItemDisplay : MonoBehaviour, IItemDisplay
	{
		[SerializeField]
		private Text textOfName;

		[SerializeField]
		private Text textOfDescription;

		[SerializeField]
		private RawImage icon;

		[SerializeField]
		private Text textOfCount;

		[SerializeField]
		private GeneralButton buttonToUse;

		[SerializeField]
		private GeneralButton buttonToSell;

		/// <summary>
		/// Guid.Empty means no icon load is held.
		/// </summary>
		private Guid iconHandle;

		public void SetName(ItemName value)
		{
			if (textOfName != null) { textOfName.text = value.Value; }
		}

		public void SetDescription(ItemDescription value)
		{
			if (textOfDescription != null) { textOfDescription.text = value.Value; }
		}

		/// <summary>
		/// The icon shows the item's texture once it is loaded.
		/// </summary>
		public void SetIconResourceId(ResourceId value)
		{
			// The previous load is freed first, so a row holds at most one texture handle. With a
			// default id or no image, nothing new is loaded and the texture already on the icon
			// stays.
			FreeIcon();
			if (icon == null || value == default(ResourceId))
			{
				return;
			}
			Guid handle;
			var loading = TextureLoader.LoadAsync(value.Value.ToString(), out handle);
			iconHandle = handle;
			// The filter drops a texture from a load that a later call has replaced, since
			// iconHandle then holds the newer handle. It also drops textures once the image has
			// been destroyed.
			loading
				.Where(_ => iconHandle == handle && icon != null)
				.Subscribe(x => icon.texture = x)
				.AddTo(this);
		}

		private void OnDestroy()
		{
			FreeIcon();
		}

		private void FreeIcon()
		{
			if (iconHandle != Guid.Empty)
			{
				TextureLoader.Free(iconHandle);
				iconHandle = Guid.Empty;
			}
		}

		public void SetCount(long value)
		{
			if (textOfCount != null) { textOfCount.text = StringUtil.NumToCommaStr(value); }
		}

		public void ShowButtonToUse() { if (buttonToUse != null) { buttonToUse.Show(); } }

		public void HideButtonToUse() { if (buttonToUse != null) { buttonToUse.Hide(); } }

		public void ShowButtonToSell() { if (buttonToSell != null) { buttonToSell.Show(); } }

		public void HideButtonToSell() { if (buttonToSell != null) { buttonToSell.Hide(); } }

		public IObservable<Unit> ObserveUse()
		{
			return buttonToUse != null ? buttonToUse.ObserveClicked() : Observable.Never<Unit>();
		}

		public IObservable<Unit> ObserveSell()
		{
			return buttonToSell != null ? buttonToSell.ObserveClicked() : Observable.Never<Unit>();
		}
	}
}
