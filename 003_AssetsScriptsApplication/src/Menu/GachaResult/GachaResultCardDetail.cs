/*
 * Shows one drawn card's name, rarity and large image, and opens the card's status panel when the
 * detail button is pressed. Awake forwards button clicks to showStatusSubject while no status
 * panel exists. UpdateDetail replaces the handler on that subject with one bound to the current
 * card. Large textures are cached by filename in resources and released by UnloadResources, which
 * both Cleanup and OnDestroy call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.GachaResult
{
	/// <summary>
	/// ガチャ結果カード詳細.
	/// </summary>
	public class GachaResultCardDetail : MonoBehaviour
	{

		[SerializeField] private Text title;
		[SerializeField] private RawImage rawImage;
		/// <summary>ラベル周りのレアリティ画像.</summary>
		[SerializeField] private CardRarity headerRarity;
		/// <summary>カードイラスト上のレアリティ画像.</summary>
		[SerializeField] private CardRarity imageRarity;
		[SerializeField] private Vector3 statusPos = new Vector3(0f, 85f, 0f);
		[SerializeField] private UIButton detailButton;

		private TextureLoader loader = new TextureLoader();
		/// <summary>
		/// Keyed by filename, so showing the same card again reuses its entry instead of adding a
		/// duplicate.
		/// </summary>
		private Dictionary<string, MenuResourceManager.TextureResource> resources =
			new Dictionary<string, MenuResourceManager.TextureResource>();

		private Subject<Unit> showStatusSubject = new Subject<Unit>();
		private CompositeDisposable compositeDisposable = new CompositeDisposable();

		public Transform StatusRoot { get; set; }

		private void Awake()
		{
			// Clicks are ignored while a status panel is open, so a second panel is never stacked
			// on the first.
			this.detailButton.OnClickAsObservable()
				.Where(_ => CardDetailsStatusManager.Instance == null)
				.Subscribe(this.showStatusSubject.OnNext)
				.AddTo(this);
		}

		private void OnDestroy()
		{
			this.Cleanup();
		}

		/// <summary>
		/// カード詳細を更新する.
		/// </summary>
		public void UpdateDetail(Dorvatro.Card ucard)
		{
			var master = MasterUtil.GetCardMaster(ucard);

			this.title.text = master.name;
			// The previous card's art is hidden while the new one loads, and the image rarity
			// shows 0 until the load callback sets the real value.
			this.rawImage.enabled = false;
			this.rawImage.texture = null;
			this.headerRarity.UpdateUI(master.rarity);
			this.imageRarity.UpdateUI(0);

			var filename = MasterUtil.GetCardFileName(CardSize.L, ucard);
			if (!this.resources.TryGetValue(filename, out var resource))
			{
				resource = new MenuResourceManager.TextureResource();
				resource.FileName = filename;
				resource.AssetBundleName = resource.FileName;

				this.resources.Add(filename, resource);
			}

			// The rarity over the art appears only once the texture has loaded.
			this.loader.Load(this.rawImage, resource, this, () =>
				{
					this.imageRarity.UpdateUI(master.rarity);
				});

			// カード詳細ステータスを表示する
			this.compositeDisposable.Clear();
			this.showStatusSubject.Subscribe(_ =>
				{
					CardDetailsStatusManager.Create();
					CardDetailsStatusManager.Instance.ActiveCloseButton(true);
					// The close button stays disabled until the open animation ends; the null
					// check covers a panel destroyed before then.
					CardDetailsStatusManager.Instance.EnableCloseButton(false);
					CardDetailsStatusManager.Instance.AddCloseButtonListener(() =>
						{
							// Closing plays the end animation first, then closes and destroys the
							// panel.
							DialogManager.Instance.EndDialogAnimation(CardDetailsStatusManager.Instance.gameObject, () =>
								{
									CardDetailsStatusManager.Instance.Close();
									CardDetailsStatusManager.Destroy();
								});
						});

					CardDetailsStatusManager.Instance.Open(ucard, this.statusPos, this.StatusRoot,
						firstPage: CardDetailsStatusManager.Page.Parameter);

					DialogManager.Instance.StartDialogAnimation(CardDetailsStatusManager.Instance.gameObject, () =>
						{
							if (CardDetailsStatusManager.Instance != null)
							{
								CardDetailsStatusManager.Instance.EnableCloseButton(true);
							}
						});
				}).AddTo(this.compositeDisposable);
		}

		public void UnloadResources()
		{
			// Each cached texture is unloaded, but its entries stay in the dictionary.
			foreach (var resource in resources)
			{
				if (resource.Value != null)
				{
					MenuResourceManager.Instance.UnloadTexResource(resource.Value);
				}
			}

			this.rawImage.enabled = false;
			this.rawImage.texture = null;

			this.compositeDisposable.Clear();

			// Any open status panel is closed along with the textures.
			if (CardDetailsStatusManager.Instance != null)
			{
				CardDetailsStatusManager.Instance.Close();
				CardDetailsStatusManager.Destroy();
			}
		}

		/// <summary>
		/// 事後処理.
		/// </summary>
		public void Cleanup()
		{
			this.UnloadResources();
		}
	}
}
