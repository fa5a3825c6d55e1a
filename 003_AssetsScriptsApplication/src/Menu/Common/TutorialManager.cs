/*
 * Runs tutorial steps over the menu through a single instance built from a prefab. Create
 * instantiates and initializes it; Close and Reopen hide or show its camera and background and set
 * a flag that pauses sequences between steps. When Close runs before any instance exists, a static
 * flag makes the next Create close at once, until Reopen or a soft reset clears it. Each step of a
 * sequence is a coroutine given this manager, which uses the fade, navigator, pointer, arrow, mask
 * and trigger helpers to build its screen.
 */
namespace Assets.Scripts.Application.Menu.Common
{
	using Assets.Scripts.Application.ChibiCharacter;
	using Assets.Scripts.Application.DesignPattern;
	using Assets.Scripts.Application.Interactions;
	using Assets.Scripts.Application.Tutorial;
	using Assets.Scripts.Application.Tutorial.Input;
	using Assets.Scripts.Application.UI;
	using DG.Tweening;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UniRx;
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.UI;
	using Mask = Assets.Scripts.Application.Tutorial.Mask;

	public class TutorialManager : MonoBehaviour
	{
		/// <summary>
		/// Wraps a coroutine so that after Dispose, MoveNext returns false without advancing the
		/// inner enumerator; Reset passes through but does not clear the disposed state.
		/// </summary>
		private class DisposableEnumerator : IBackKeyListenerExtensions.IDisposableEnumerator, IDisposable, IEnumerator
		{
			private readonly IEnumerator enumerator;

			private bool disposed;

			public object Current
			{
				get
				{
					return this.enumerator.Current;
				}
			}

			public DisposableEnumerator(IEnumerator enumerator)
			{
				if (enumerator == null)
				{
					throw new ArgumentNullException("enumerator");
				}
				this.enumerator = enumerator;
			}

			public void Dispose()
			{
				if (this.disposed)
				{
					return;
				}
				this.disposed = true;
			}

			public bool MoveNext()
			{
				return !this.disposed && this.enumerator.MoveNext();
			}

			public void Reset()
			{
				this.enumerator.Reset();
			}
		}

		[SerializeField]
		private Camera mainCamera;

		[SerializeField]
		private Transform root;

		[SerializeField]
		private Image bg;

		[SerializeField]
		private UIButton bgButton;

		[SerializeField]
		private Navigator navigator;

		[SerializeField]
		private Pointer pointer;

		[SerializeField]
		private Arrow arrow;

		[SerializeField]
		private Mask mask;

		[SerializeField]
		private RectTransform triggerRoot;

		/// <summary>
		/// Target alpha for FadeInBG, kept between 0 and 1 by the inspector range.
		/// </summary>
		[SerializeField, Range(0f, 1f)]
		private float bgAlpha = 0.65f;

		private float fadeIn;

		private float fadeOut;

		private List<Arrow> arrows = new List<Arrow>();

		/// <summary>
		/// True while closed by Close; PlaySequenceCore waits on it before each step.
		/// </summary>
		private bool closed;

		private static TutorialManager instance;

		/// <summary>
		/// Set when Close runs with no instance; Create then closes the new instance immediately.
		/// </summary>
		private static bool softreset;

		public static TutorialManager Instance
		{
			get
			{
				return TutorialManager.instance;
			}
		}

		public Navigator Navigator
		{
			get
			{
				return this.navigator;
			}
		}

		public Pointer Pointer
		{
			get
			{
				return this.pointer;
			}
		}

		public Arrow Arrow
		{
			get
			{
				return this.arrow;
			}
		}

		public Mask Mask
		{
			get
			{
				return this.mask;
			}
		}

		public RectTransform TriggerRoot
		{
			get
			{
				return this.triggerRoot;
			}
		}

		public bool DisalbeUnlockStoriesDialog
		{
			get;
			set;
		}

		private void OnDestroy()
		{
			TutorialManager.instance = null;
		}

		/// <summary>
		/// Logs and returns when the resource manager or its tutorial prefab is missing, or an
		/// instance already exists; otherwise builds from that prefab.
		/// </summary>
		public static void Create()
		{
			if (MenuResourceManager.Instance == null)
			{
				Debug.LogError("MenuResourceManager.Instance null...");
				return;
			}
			if (MenuResourceManager.Instance.tutorialOrg == null)
			{
				Debug.LogError("MenuResouceManager.Instance.tutorialOrg null...");
				return;
			}
			if (TutorialManager.instance != null)
			{
				Debug.LogError("TutorialManager instance is already instantiated");
				return;
			}
			TutorialManager.Create(MenuResourceManager.Instance.tutorialOrg);
		}

		public static void Create(GameObject prefab)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(prefab);
			gameObject.SetActive(true);
			TutorialManager.instance = gameObject.GetComponent<TutorialManager>();
			TutorialManager.instance.Initialize();
			if (TutorialManager.softreset)
			{
				TutorialManager.Close();
			}
		}

		public static void Close()
		{
			if (TutorialManager.instance != null)
			{
				TutorialManager.instance.mainCamera.enabled = false;
				TutorialManager.instance.bg.gameObject.SetActive(false);
				TutorialManager.instance.closed = true;
			}
			else
			{
				TutorialManager.softreset = true;
				SoftResetManager softResetManager = Singleton<SoftResetManager>.Instance;
				// Adds a soft-reset callback that clears the pending close flag.
				softResetManager.OnExecSoftResetCallBack = (UnityAction)Delegate.Combine(softResetManager.OnExecSoftResetCallBack, new UnityAction(delegate
				{
					TutorialManager.softreset = false;
				}));
			}
		}

		public static void Reopen()
		{
			if (TutorialManager.instance != null)
			{
				TutorialManager.instance.mainCamera.enabled = true;
				TutorialManager.instance.bg.gameObject.SetActive(true);
				TutorialManager.instance.closed = false;
			}
			else
			{
				// Cancels a pending close so the next Create stays open.
				TutorialManager.softreset = false;
			}
		}

		public static bool IsDisalbeUnlockStoriesDialog()
		{
			return TutorialManager.instance != null && TutorialManager.instance.DisalbeUnlockStoriesDialog;
		}

		public static Action SceneInterruptAction(ManagerBase mng, Quanonia.Tutorial current)
		{
			// The next tutorial is looked up when this method is called, not when the returned
			// action runs; the action makes the next scene that tutorial's scene whatever name is
			// passed in.
			Quanonia.Tutorial next = MasterUtil.GetNextTutorial(current.step);
			return delegate
			{
				mng.SetInterruptNextScene((string _) => next.scene);
			};
		}

		public IEnumerator LoadChibiChara()
		{
			// Uses the navigator card id from the constant table, with 0 passed as the fallback
			// argument.
			yield return this.LoadChibiChara(MasterUtil.GetConstantValue<long>(ConstantKeyString.tutorial_navi_card_id, 0L));
		}

		public IEnumerator LoadChibiChara(long naviCardId)
		{
			Quanonia.Card card = MasterUtil.GetCardMaster(naviCardId);
			yield return ChibiCharacterController.CreateCharacter(card, delegate(ChibiCharacterController controller)
			{
				// The created character is handed to the navigator once loading calls back.
				this.navigator.SetChibiChara(controller);
			}, 0, Assets.Scripts.Application.AsyncLoading.AsyncLoadingManager.Option.None);
			yield break;
		}

		private void Initialize()
		{
			// Default fade durations in seconds; the background starts fully transparent with the
			// button, navigator, pointer and mask hidden.
			this.fadeIn = 0.2f;
			this.fadeOut = 0.2f;
			this.SetBGAlpha(0f);
			this.ActiveBGButton(false);
			this.ActiveNavigator(false);
			this.ActivePointer(false);
			this.ActiveMask(false);
			this.Navigator.Initialize();
		}

		public IBackKeyListenerExtensions.IDisposableEnumerator PlaySequence(TutorialSequence sequence, Action onComplete = null, bool disableBackKey = true)
		{
			// With disableBackKey true, the back key stays disabled until the coroutine finishes;
			// otherwise the coroutine is only wrapped so it can be disposed.
			return (!disableBackKey) ? new TutorialManager.DisposableEnumerator(this.PlaySequenceCore(sequence, onComplete)) : BackKeyListener.AsInterface().DisableUntilCoroutineCompleted(() => this.PlaySequenceCore(sequence, onComplete));
		}

		private IEnumerator PlaySequenceCore(TutorialSequence sequence, Action onComplete)
		{
			foreach (Func<TutorialManager, IEnumerator> current in sequence)
			{
				// A Close pauses the sequence only between steps; a step already running continues
				// to its end.
				yield return new WaitWhile(() => this.closed);
				yield return current(this);
			}
			if (onComplete != null)
			{
				onComplete();
			}
			// Runs after onComplete, so the flag is cleared once every step has finished.
			this.DisalbeUnlockStoriesDialog = false;
			yield break;
		}

		public void HideAll()
		{
			this.SetBGAlpha(0f);
			this.ActiveNavigator(false);
			this.ActivePointer(false);
			this.ActiveMask(false);
			this.ActiveArrow(false);
			// Destroys the arrows made by CreateArrow; the template arrow is only hidden above.
			this.ClearObjects();
		}

		public void ClearObjects()
		{
			this.ClearArrows();
		}

		public System.IObservable<Unit> OnBGClickAsObservable()
		{
			return this.bgButton.OnClickAsObservable();
		}

		public void ActiveBG(bool active)
		{
			this.bg.enabled = active;
		}

		public void ActiveBGButton(bool active)
		{
			this.bgButton.enabled = active;
		}

		public void SetBGAlpha(float a)
		{
			// Keeps the colour and clamps alpha, e.g. 1.3 becomes 1 and -0.2 becomes 0.
			this.bg.color = new Color(this.bg.color.r, this.bg.color.g, this.bg.color.b, Mathf.Clamp01(a));
		}

		public IEnumerator FadeInBG()
		{
			yield return this.FadeInBG(this.fadeIn);
			yield break;
		}

		public IEnumerator FadeOutBG()
		{
			yield return this.FadeOutBG(this.fadeOut);
			yield break;
		}

		public IEnumerator FadeInBG(float duration)
		{
			yield return this.FadeBG(this.bgAlpha, duration);
			yield break;
		}

		public IEnumerator FadeOutBG(float duration)
		{
			yield return this.FadeBG(0f, duration);
			yield break;
		}

		public IEnumerator FadeBG(float end, float duration)
		{
			// The tween's completion callback flips this captured flag, and the coroutine waits on
			// it, so callers resume only after the fade has finished.
			bool wait = true;
			this.bg.DOFade(end, duration).OnComplete(delegate
			{
				wait = false;
			}).SetAutoKill(true);
			yield return new WaitWhile(() => wait);
			yield break;
		}

		public void ActiveNavigator(bool active)
		{
			this.navigator.gameObject.SetActive(active);
			// The message balloon is hidden whenever the navigator is shown or hidden.
			this.navigator.ActiveMessageBalloon(false);
		}

		public Pointer ActivePointer(bool active)
		{
			this.pointer.gameObject.SetActive(active);
			return this.pointer;
		}

		public Arrow ActiveArrow(bool active)
		{
			this.arrow.gameObject.SetActive(active);
			return this.arrow;
		}

		public Arrow CreateArrow()
		{
			// Clones the template arrow under root and records it so ClearArrows can destroy it
			// later.
			Arrow arrow = UnityEngine.Object.Instantiate<Arrow>(this.arrow);
			arrow.transform.SetParent(this.root, false);
			this.arrows.Add(arrow);
			return arrow;
		}

		public void ClearArrows()
		{
			foreach (Arrow current in this.arrows)
			{
				UnityEngine.Object.Destroy(current.gameObject);
			}
			this.arrows.Clear();
		}

		public Mask ActiveMask(bool active)
		{
			this.mask.gameObject.SetActive(active);
			return this.mask;
		}

		public T CreateTrigger<T>() where T : TriggerBase
		{
			// When no trigger root is assigned, an empty one is created under root on first use.
			if (this.triggerRoot == null)
			{
				this.triggerRoot = new GameObject().AddComponent<RectTransform>();
				this.triggerRoot.SetParent(this.root, false);
			}
			GameObject gameObject = new GameObject();
			gameObject.name = "Trigger";
			gameObject.transform.SetParent(this.triggerRoot, false);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localRotation = Quaternion.identity;
			// Each trigger gets an invisible image before the requested component is added and
			// returned.
			gameObject.AddComponent<UIInvisibleImage>();
			return gameObject.AddComponent<T>();
		}
	}
}
