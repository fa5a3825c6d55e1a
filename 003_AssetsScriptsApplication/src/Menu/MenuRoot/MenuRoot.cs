/*
 * Shows one menu screen (a part) at a time by cloning that part's inactive template under the
 * template's parent and destroying the previous clone. A request on nextPart fades to white, then
 * sets currentPart. Each change of currentPart runs SwitchPart, which builds the clone, wires its
 * events, and sets the back button and the header. Leaving the menu is published as a scene-name
 * string through ObserveChangeScene, and story-unlock signals from the shop and item parts are
 * forwarded through ObserveNotifyUnlockedStory. Each instance sits in a static list from Awake
 * until OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.KakeraShop;
using Assets.Scripts.Application.Menu.MenuTop;
using Assets.Scripts.Application.Menu.OptionMenu;
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Transision;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public class MenuRoot : MonoBehaviour, IEquatable<MenuRoot>
	{
		[SerializeField] MenuTopUI menuTopUi;
		[SerializeField] ShopRoot shopRoot;
		[SerializeField] KakeraShopRoot kakeraShopRoot;
		[SerializeField] ItemRoot itemRoot;
		[SerializeField] OptionMenuRoot optionMenuRoot;
		[SerializeField] GeneralButton buttonToBack;

		/// <summary>
		/// The live clone of the current part's template; SwitchPart destroys it before making the
		/// next one, so at most one clone exists.
		/// </summary>
		GameObject currentPartObject;
		readonly Subject<string> onChangeScene = new Subject<string>();
		readonly Subject<Unit> onNotifyUnlockedStory = new Subject<Unit>();
		/// <summary>
		/// Maps each part to its scene template and to the component type SwitchPart looks up on
		/// the clone; the Empty entry holds nulls.
		/// </summary>
		readonly IDictionary<MenuParts, Tuple<Component, Type>> parts = new Dictionary<MenuParts, Tuple<Component, Type>>();
		/// <summary>
		/// Navigation request that goes through the fade; ReactiveProperty ignores a value equal to
		/// the one it holds, so requesting the same part twice in a row does nothing.
		/// </summary>
		readonly ReactiveProperty<MenuParts> nextPart = new ReactiveProperty<MenuParts>(MenuParts.Empty);
		/// <summary>
		/// The part on screen; setting it runs SwitchPart synchronously, and an equal value is
		/// ignored.
		/// </summary>
		readonly ReactiveProperty<MenuParts> currentPart = new ReactiveProperty<MenuParts>(MenuParts.Empty);
		readonly IFader fader = new Fader();
		/// <summary>
		/// The part Back returns to; it stays Empty until SetRootPart is called.
		/// </summary>
		MenuParts rootPart;

		void OnDestroy()
		{
			activeInstances.Remove(this);
		}

		void Awake()
		{
			activeInstances.Add(this);

			onChangeScene.AddTo(this);
			// Templates are deactivated so only clones appear, and the clones copy that inactive
			// state until SwitchPart activates them.
			foreach (var pair in new Dictionary<MenuParts, Tuple<Component, Type>>
			{
				{ MenuParts.Empty, Tuple.Create(default(Component), default(Type)) },
				{ MenuParts.Top, Tuple.Create((Component)menuTopUi, typeof(MenuTopUI)) },
				{ MenuParts.Shop, Tuple.Create((Component)shopRoot, typeof(ShopRoot)) },
				{ MenuParts.KakeraShop, Tuple.Create((Component)kakeraShopRoot, typeof(KakeraShopRoot)) },
				{ MenuParts.Item, Tuple.Create((Component)itemRoot, typeof(ItemRoot)) },
				{ MenuParts.OptionMenu, Tuple.Create((Component)optionMenuRoot, typeof(OptionMenuRoot)) },
			})
			{
				if (pair.Value.Item1 != null) pair.Value.Item1.gameObject.SetActive(false);
				parts.Add(pair.Key, pair.Value);
			}
			// ReactiveProperty replays its value on subscribe, so StartPart runs once at once with
			// Empty and returns without a warning.
			nextPart.AddTo(this).Subscribe(StartPart).AddTo(this);
			// The filter stops the initial Empty, and any later Empty, from reaching SwitchPart.
			currentPart.AddTo(this)
				.Where(x => x != MenuParts.Empty)
				.Subscribe(SwitchPart).AddTo(this);
		}

		void Start()
		{
			if (buttonToBack != null)
			{
				buttonToBack.ObserveClicked().Subscribe(_ => { Back(); }).AddTo(this);
				// The device back key is routed to the same button, so it also runs Back.
				BackKeyEvent.AsInterface().RedirectTo(buttonToBack).AddTo(this);
			}

			// Applies Top only when nothing called SetRootPart before Start.
			if (rootPart == MenuParts.Empty)
			{
				SetRootPart(MenuParts.Top);
			}
		}

		void StartPart(MenuParts part)
		{
			// Empty or a part with no template ends here, and only non-Empty parts are logged.
			if (!parts.ContainsKey(part) || parts[part].Item1 == null || parts[part].Item2 == null)
			{
				if (part != MenuParts.Empty)
				{
					Debug.LogWarning("Unexpected part: " + part);
				}

				return;
			}

			// currentPart changes only when the fade-out completes, so the old part is swapped out
			// while the screen is white, and the fade-in starts afterwards.
			fader.FadeToWhite()
				.Subscribe(_ => { }, () =>
				{
					currentPart.Value = part;
					fader.FadeFromWhite().Subscribe().AddTo(this);
				})
				.AddTo(this);
		}

		void SwitchPart(MenuParts part)
		{
			if (!parts.ContainsKey(part) || parts[part].Item1 == null || parts[part].Item2 == null)
			{
				Debug.LogWarning("Unexpected part: " + part);
				return;
			}

			if (currentPartObject != null)
			{
				Destroy(currentPartObject);
				currentPartObject = null;
			}

			GC.Collect();
			// The clone is placed next to its template and stays inactive until it is set up.
			currentPartObject = Instantiate(parts[part].Item1.gameObject, parts[part].Item1.transform.parent);
			if (currentPartObject != null)
			{
				var coreComponent = currentPartObject.GetComponent(parts[part].Item2);
				if (coreComponent == null)
				{
					Debug.LogError(string.Format("Component <{0}> is not found.", parts[part].Item2.Name));
				}
				else
				{
					var menuPart = coreComponent as IMenuPart;
					if (menuPart == null)
					{
						Debug.LogError(string.Format("Component <{0}> not implements <{1}>.", parts[part].Item2.Name, typeof(IMenuPart).Name));
					}
					else
					{
						// Each check below wires events for one kind of part; a part that matches
						// none is only shown.
						var topUi = menuPart as MenuTopUI;
						if (topUi != null)
						{
							SetupMenuTopUi(topUi);
						}
						var shopRoot = menuPart as ShopRootBase;
						if (shopRoot != null)
						{
							// Take(1) forwards only the first unlock signal from each clone.
							shopRoot.ObserveNotifyUnlockedStory()
								.Take(1)
								.SubscribeWithState(onNotifyUnlockedStory, (_, s) => s.OnNext(Unit.Default))
								.AddTo(this);
						}
						var itemRoot = menuPart as ItemRoot;
						if (itemRoot != null)
						{
							itemRoot.ObserveNotifyUnlockedStory()
								.Take(1)
								.SubscribeWithState(onNotifyUnlockedStory, (_, s) => s.OnNext(Unit.Default))
								.AddTo(this);
						}
						var optionMenuRoot = menuPart as OptionMenuRoot;
						if (optionMenuRoot != null)
						{
							optionMenuRoot.ObserveGoToSettings()
								.SubscribeWithState(onChangeScene, (_, s) => s.OnNext("option"))
								.AddTo(this);
							optionMenuRoot.ObserveOpenInquiryMenu()
								.SubscribeWithState(onChangeScene, (_, s) => s.OnNext("inquiry"))
								.AddTo(this);
						}

						menuPart.Show();
					}
				}

				// The clone is activated even when its component is missing or does not implement
				// IMenuPart.
				currentPartObject.SetActive(true);
			}
			else
			{
				Debug.LogError("Failed to instantiate part.");
			}

			GC.Collect();

			if (buttonToBack != null)
			{
				// This depends on the part, not on rootPart, so the button stays visible when the
				// root is another part.
				if (part == MenuParts.Empty || part == MenuParts.Top)
				{
					buttonToBack.Hide();
				}
				else
				{
					buttonToBack.Show();
				}
			}


			// Only Shop, KakeraShop and Item show the header.
			switch (part)
			{
				case MenuParts.Empty:
				case MenuParts.Top:
					HideHeader();
					break;
				case MenuParts.Shop:
				case MenuParts.KakeraShop:
				case MenuParts.Item:
					ShowHeader();
					break;
				case MenuParts.OptionMenu:
				default:
					HideHeader();
					break;
			}
		}

		void SetupMenuTopUi(MenuTopUI ui)
		{
			if (ui == null)
			{
				throw new ArgumentNullException("ui");
			}

			// Each subscription is tied to both the clone and this object, so it ends when either
			// one is destroyed.
			ui.ObserveButtonOfShopClicked()
				.Subscribe(_ =>
				{
					nextPart.Value = MenuParts.Shop;
					// Opening Shop or KakeraShop also sends a beginner-challenge check.
					ChallengeService.CheckAndRequestClearBeginner(ChallengeService.BeginnerChallengeTitle.ShowShop).AddTo(this);
				})
				.AddTo(ui)
				.AddTo(this);
			ui.ObserveButtonOfItemClicked()
				.Subscribe(_ => { nextPart.Value = MenuParts.Item; })
				.AddTo(ui)
				.AddTo(this);
			ui.ObserveButtonOfKakeraShopClicked()
				.Subscribe(_ =>
				{
					nextPart.Value = MenuParts.KakeraShop;
					ChallengeService.CheckAndRequestClearBeginner(ChallengeService.BeginnerChallengeTitle.ShowFragmentShop).AddTo(this);
				})
				.AddTo(ui)
				.AddTo(this);
			// These buttons leave the menu: the string goes out through ObserveChangeScene for the
			// subscriber to handle.
			ui.ObserveButtonOfCardBookClicked()
				.Subscribe(_ => { onChangeScene.OnNext("library"); })
				.AddTo(ui)
				.AddTo(this);
			ui.ObserveButtonOfProfileClicked()
				.Subscribe(_ => { onChangeScene.OnNext("myprofile"); })
				.AddTo(ui)
				.AddTo(this);
			ui.ObserveButtonOfFriendClicked()
				.Subscribe(_ => { onChangeScene.OnNext("friend"); })
				.AddTo(ui)
				.AddTo(this);
			ui.ObserveButtonOfMemorialPhotographClicked()
				.Subscribe(_ => { onChangeScene.OnNext("memorial"); })
				.AddTo(ui)
				.AddTo(this);
			ui.ObserveButtonOfOptionClicked()
				.Subscribe(_ =>
				{
					nextPart.Value = MenuParts.OptionMenu;
				})
				.AddTo(ui)
				.AddTo(this);
			ui.ObserveButtonOfHelpClicked()
				.Subscribe(_ =>
				{
					onChangeScene.OnNext("help");
				})
				.AddTo(ui)
				.AddTo(this);
			ui.ObserveButtonOfOfficialTwitterClicked()
				.Subscribe(_ =>
				{
					var url = GetUrlOfOfficialTwitter();
					// An empty or missing URL makes the click do nothing.
					if (string.IsNullOrEmpty(url)) return;
					UnityEngine.Application.OpenURL(url);
				})
				.AddTo(ui)
				.AddTo(this);

			ui.ObserveButtonOfOfficialWebsiteClicked()
				.Subscribe(_ =>
				{
					var url = GetUrlOfOfficialWebsite();
					if (string.IsNullOrEmpty(url)) return;
					UnityEngine.Application.OpenURL(url);
				})
				.AddTo(ui)
				.AddTo(this);
		}

		static void ShowHeader()
		{
			var commonMenu = GetCommonMenu();
			if (commonMenu != null)
			{
				commonMenu.SetEnableHeader(true);
			}
			else
			{
				Debug.LogError("Common-menu is not found.");
			}
		}

		static void HideHeader()
		{
			var commonMenu = GetCommonMenu();
			if (commonMenu != null)
			{
				commonMenu.SetEnableHeader(false);
			}
			else
			{
				Debug.LogError("Common-menu is not found.");
			}
		}

		static CommonMenuManager GetCommonMenu()
		{
			// Returns null when no MenuResourceManager exists, and ShowHeader and HideHeader then
			// log an error.
			if (SingletonBehaviour<MenuResourceManager>.Instance == null) return null;
			return SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager;
		}
		
		void Back()
		{
			// At the root or Empty, Back marks the ManagerBase named "MenuBase" as done and does
			// nothing if none is found; otherwise it returns to the root with a fade.
			if (currentPart.Value == MenuParts.Empty || currentPart.Value == rootPart)
			{
				var menuBase = FindObjectsOfType<ManagerBase>().FirstOrDefault(x =>
				{
					return x.name == "MenuBase";
				});
				if (menuBase != null)
				{
					menuBase.IsDone = true;
				}
			}
			else
			{
				nextPart.Value = rootPart;
			}
		}

		/// <summary>
		/// The shown part switches only when nothing is shown or the old root is shown, without a
		/// fade. For example, with Shop showing and root Top, SetRootPart(Item) changes only the
		/// root, and the next Back goes to Item.
		/// </summary>
		public void SetRootPart(MenuParts part)
		{
			var oldValue = rootPart;
			rootPart = part;
			if (currentPart.Value == MenuParts.Empty || currentPart.Value == oldValue) currentPart.Value = part;
		}

		/// <summary>
		/// Skips the fade and nextPart, and an equal value is ignored.
		/// </summary>
		public void ChangePart(MenuParts part)
		{
			currentPart.Value = part;
		}

		public IObservable<string> ObserveChangeScene()
		{
			return onChangeScene;
		}

		public IObservable<Unit> ObserveNotifyUnlockedStory()
		{
			return onNotifyUnlockedStory;
		}

		/// <summary>
		/// Equality is reference identity.
		/// </summary>
		public bool Equals(MenuRoot other)
		{
			return ReferenceEquals(this, other);
		}

		static string GetUrlOfOfficialTwitter()
		{
			// string.Empty is passed as the fallback value, and the click handler treats an empty
			// result as no link.
			return MasterUtil.GetConstantValue(ConstantKeyString.twitter_url, string.Empty);
		}

		static string GetUrlOfOfficialWebsite()
		{
			return MasterUtil.GetConstantValue(ConstantKeyString.official_url, string.Empty);
		}

		/// <summary>
		/// Each method wraps a coroutine that starts a Game-priority fade with a named preset and
		/// completes when that fade stops running. If no Fade instance exists, it logs a warning
		/// and completes at once, so navigation still proceeds.
		/// </summary>
		class Fader : IFader
		{
			public IObservable<Unit> FadeToWhite()
			{
				return Observable.FromCoroutine(FadeToWhiteCoroutine).ObserveOnMainThread();
			}

			static System.Collections.IEnumerator FadeToWhiteCoroutine()
			{
				if (Fade.Instance == null)
				{
					Debug.LogWarning("Instance of <Fade> not exists.");
					yield break;
				}
				Fade.Instance.Start(Fade.Priolity.Game, TransisionAnimationPresetSettings.Instance["NormalOut"]);
				while (Fade.Instance.IsRunning(Fade.Priolity.Game))
				{
					yield return null;
				}
			}

			public IObservable<Unit> FadeFromWhite()
			{
				return Observable.FromCoroutine(FadeFromWhiteCoroutine).ObserveOnMainThread();
			}

			static System.Collections.IEnumerator FadeFromWhiteCoroutine()
			{
				if (Fade.Instance == null)
				{
					Debug.LogWarning("Instance of <Fade> not exists.");
					yield break;
				}
				Fade.Instance.Start(Fade.Priolity.Game, TransisionAnimationPresetSettings.Instance["NormalIn"]);
				while (Fade.Instance.IsRunning(Fade.Priolity.Game))
				{
					yield return null;
				}
			}
		}

		/// <summary>
		/// Emits once when a non-Empty part is first current; because ReactiveProperty replays its
		/// value, a late subscriber still gets it.
		/// </summary>
		public IObservable<Unit> ObserveReady()
		{
			return currentPart.Where(x => x != MenuParts.Empty).Take(1).AsUnitObservable();
		}

		/// <summary>
		/// Shared by every MenuRoot; it is filled in Awake and emptied in OnDestroy.
		/// </summary>
		static readonly IList<MenuRoot> activeInstances = new List<MenuRoot>();
		public static IEnumerable<MenuRoot> GetActiveInstances()
		{
			return activeInstances;
		}
	}
}
