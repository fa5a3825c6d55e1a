/*
 * Extends Unity's Button so that pointer enter, exit, down, up and click all feed one overridden
 * DoStateTransition. That method swaps sprites, cross-fades the colour of the target graphic and
 * every Graphic under it, and tints the label from a text preset. On entering or leaving Pressed
 * it also plays a DOTween preset animation and a CRI sound effect. Presets are resolved by name
 * once in Awake, so names changed later have no effect. A lock flag set shared through
 * SharedInteractableState gates every pointer handler, and turning the lock on can also clear the
 * pointer state. Clicks are forwarded to a subject exposed by ObserveClicked, and disabling the
 * object kills running tweens and resets input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.DoTween;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using CriSound = Assets.Scripts.Application.Cri.Sound;
using CriSoundSystemSe = Assets.Scripts.Application.Cri.Sound.PlayInfoSystemSe;

namespace Assets.Scripts.Application.UI
{
    /// <summary>
    /// IPointerEnter/Exit/Up/Down/Click に対して4つのモードの遷移を発生させるボタンset :Lockで明示的にロックが行える
    /// </summary>
    public class UIButton : Button, IDisposable, SharedInteractableState.IOriginalLock, SharedInteractableMask.IMaskable
    {
        #region fields
        /// <summary>
        /// When true, Normal and Highlighted show the pressed sprite, and the pressed label colour
        /// when a sound preset exists. Each change reruns the Normal transition through the
        /// subscription made in Awake.
        /// </summary>
        public BoolReactiveProperty isHighlight = new BoolReactiveProperty();
        /// <summary>
        /// Picks the Disabled tint: true uses colors.disabledColor and false uses Color.gray. Each
        /// change reruns the Disabled transition.
        /// </summary>
        public BoolReactiveProperty isUseDisabledColor = new BoolReactiveProperty();

        [SerializeField]
        [DoTweenAnimationPresetPulldown]
        private string presetNameOnPointerUpAnimation;

        [SerializeField]
        [DoTweenAnimationPresetPulldown]
        private string presetNameOnPointerDownAnimation;


        [SerializeField]
        private Text label;

        [SerializeField]
        private GameObject highLightEffect;

        /// <summary>
        /// Multiplies only the pointer-down animation's end vector; the pointer-up animation always
        /// runs with a multiplier of 1.
        /// </summary>
        [SerializeField]
        [RangeAttribute(0.5F, 1.5F)]
        private float scaleMultiplier = 1f;

        [SerializeField]
        private InteractableMaskReactiveProperty interactableMask = new InteractableMaskReactiveProperty(InteractableMask.Default);

        [SerializeField]
        [ButtonLabelTextPresetPulldown]
        private string presetNameButtonLabel;

        [SerializeField]
        [ButtonSoundPresetPulldown]
        private string presetNameButtonSound;

        /// <summary>
        /// Changing this to true runs DoLock through the Awake subscription. ReactiveProperty
        /// publishes only on a change, so locking a button that is already locked does not run
        /// DoLock again.
        /// </summary>
        private BoolReactiveProperty isLockReactive = new BoolReactiveProperty(false);

        private DoTweenAnimationPreset onPointerDownAnimation;
        private DoTweenAnimationPreset onPointerUpAnimation;

        private ButtonSoundPreset soundPreset;
        private ButtonLabelTextPreset buttonLabeltextPreset = new ButtonLabelTextPreset();


        private RectTransform trans;
        /// <summary>
        /// The state from the last DoStateTransition call, compared with the new state to detect
        /// entering or leaving Pressed.
        /// </summary>
        private SelectionState prevState;
        /// <summary>
        /// Cleared on pointer exit; when a press ends while this is false, the cancel sound plays
        /// instead of the up sound.
        /// </summary>
        private bool isPointerInside;
        private bool isDraggingWhenPointerUp;

        /// <summary>
        /// Bit set of the current lock reasons; the button counts as locked while any bit remains
        /// set.
        /// </summary>
        private SharedInteractableState.LockFlag lockFlag;

        //単体グラフィックだけでなく、自身の子要素をオブジェクトをそこに含む全Graphicをカラー変更する処理のため必要となる
        private Graphic[] _targetGraphicChildren;

        public Text Label
        {
            get { return label; }
        }

        public GameObject HighLightEffect
        {
            get { return highLightEffect; }
        }

        public InteractableMask InteractableMask
        {
            get { return interactableMask.Value; }
            set { interactableMask.Value = value; }
        }

        private bool isLock
        {
            get { return isLockReactive.Value; }
            set { isLockReactive.Value = value; }
        }

        /// <summary>
        /// Collected once on first use, so Graphics added under the target later are not
        /// recoloured; GetComponentsInChildren also returns the target graphic itself.
        /// </summary>
        private Graphic[] targetGraphicChildren
        {
            get
            {
                //存在しなかった場合はキャッシュする
                if (_targetGraphicChildren == null)
                {
                    _targetGraphicChildren = targetGraphic.GetComponentsInChildren<Graphic>();
                }

                return _targetGraphicChildren;
            }
        }

        /// <summary>
        /// Disposes only the two public reactive properties.
        /// </summary>
        void IDisposable.Dispose()
        {
            isHighlight.Dispose();
            isUseDisabledColor.Dispose();
        }

        private ButtonClickedEvent m_onLongPress;

        //長押しされた時用のイベントを作り、登録する
        public ButtonClickedEvent onLongPress
        {
            // The long-press subscription is made only the first time the getter finds the field
            // null, and it invokes whatever event the field holds when the press fires. An event
            // assigned through the setter before any get is never wired to long presses.
            get
            {
                if (m_onLongPress == null)
                {
                    m_onLongPress = new ButtonClickedEvent();
                    this.OnPointerLongPressAsObservable().Subscribe(x => m_onLongPress.Invoke());
                }

                return m_onLongPress;
            }
            set { m_onLongPress = value; }
        }

        protected override void Awake()
        {
            base.Awake();

            //マテリアルの切り替えをスプライトのみに制限するための変更
            transition = Transition.None;

            //ボタンロック処理
            isLockReactive
                .Where(l => l)
                .Subscribe(_ => DoLock())
                .AddTo(this);

            SharedInteractableState.BindTo(this);
            SharedInteractableMask.BindTo(this, interactableMask.AsUnitObservable());

            //連続clickを止める
            SharedInteractableCanExecute.BindToOnClick(this);

            // Each preset is looked up only when its name is set, so an empty name leaves that
            // animation or sound null and its step is skipped; the label preset keeps its default
            // instance.
            if (!string.IsNullOrEmpty(presetNameOnPointerUpAnimation))
            {
                onPointerUpAnimation = DoTweenAnimationPresetSettings.Instance[presetNameOnPointerUpAnimation];
            }

            if (!string.IsNullOrEmpty(presetNameOnPointerDownAnimation))
            {
                onPointerDownAnimation = DoTweenAnimationPresetSettings.Instance[presetNameOnPointerDownAnimation];
            }

            if (!string.IsNullOrEmpty(presetNameButtonSound))
            {
                soundPreset = ButtonSoundPresetSettings.Instance[presetNameButtonSound];
            }

            if (!string.IsNullOrEmpty(presetNameButtonLabel))
            {
                buttonLabeltextPreset = ButtonLabelTextPresetSettings.Instance[presetNameButtonLabel];
            }

            // Animations target the target graphic's RectTransform, so targetGraphic must be
            // assigned before Awake runs.
            trans = targetGraphic.rectTransform;

            // Subscribing runs each transition once at once with the current value, then again on
            // every change.
            isHighlight.Subscribe(x => DoStateTransition(SelectionState.Normal, false));
            isUseDisabledColor.Subscribe(x => DoStateTransition(SelectionState.Disabled, false));

            // Navigation is a struct, so it is copied, changed and assigned back; Mode None
            // removes keyboard and gamepad navigation to or from this button.
            var nav = this.navigation;
            nav.mode = Navigation.Mode.None;
            this.navigation = nav;


            //クリック発生通知
            this.OnClickAsObservable().SubscribeWithState(onClicked, (_, s) => s.OnNext(Unit.Default)).AddTo(this);
        }

        //表示演出連動用
        private readonly Subject<Unit> onClicked = new Subject<Unit>();

		// --------------------------------------------------------------------------------
		//  IPointerEnter/Exit/Up/Down/Click はSelectableを拡張してわかりやすく
		// --------------------------------------------------------------------------------
		//IPointerEnter
		public override void OnPointerEnter(PointerEventData eventData)
		{
			if(isLock)
			{
				return;
			}

			isPointerInside = true;
            base.OnPointerEnter(eventData);
        }

		//IPointerExit :領域外に出たら押下を解除し、クリックを無効にする
		public override void OnPointerExit(PointerEventData eventData)
		{
			if(isLock)
			{
				return;
			}

			// Releasing the press here and clearing eligibleForClick means dragging off the button
			// leaves Pressed with isPointerInside already false. As a result the cancel sound
			// plays and no click fires on release.
			isPointerInside = false;
            base.OnPointerExit(eventData);
            base.OnPointerUp(eventData);
            eventData.eligibleForClick = false;
        }

		//IPointerUp
		public override void OnPointerUp(PointerEventData eventData)
		{
			if(isLock)
			{
				return;
			}

			// Recorded before base.OnPointerUp triggers the move out of Pressed, so a release at
			// the end of a drag plays the cancel sound.
			isDraggingWhenPointerUp = eventData.dragging;

			base.OnPointerUp(eventData);
        }

		//IPointerDown
		public override void OnPointerDown(PointerEventData eventData)
		{
			if(isLock)
			{
				return;
			}

            base.OnPointerDown(eventData);
        }

		//IPointerClick :onClickの変わりに使う
		public override void OnPointerClick(PointerEventData eventData)
		{
			if(isLock)
			{
				return;
			}

			// The click sound plays before base.OnPointerClick invokes onClick, and only while the
			// button is unlocked.
			if (soundPreset != null)
			{
				//押下音再生
				PlaySE(soundPreset.soundOnClick);
			}

			base.OnPointerClick(eventData);
		}

		/// <summary>
		/// Builds a colour, sprite and label preset from the state, applies them only while the
		/// object is active in the hierarchy, and then compares with prevState for press effects.
		/// Example: Pressed to Normal with the pointer still inside and no drag runs the up
		/// animation and soundOnUp; the same change after leaving the button plays soundOnCancel.
		/// </summary>
		protected override void DoStateTransition(SelectionState state, bool instant)
		{
			var targetColor = Color.white;
			TextPreset textPreset = null;
			Sprite newSprite;
			ButtonSoundPreset.SoundParamater sound = null;

            switch (state)
            {
                case SelectionState.Normal:
                case SelectionState.Highlighted:
                    var isHighlight = this.isHighlight.Value;
                    if (soundPreset != null)
                    {
                        textPreset = isHighlight
                            ? buttonLabeltextPreset.pressed
                            : buttonLabeltextPreset.normal;
                    }

                    newSprite = isHighlight ? spriteState.pressedSprite : null;
                    break;
                case SelectionState.Pressed:
                    if (soundPreset != null)
                    {
                        textPreset = buttonLabeltextPreset.pressed;
                    }

                    newSprite = spriteState.pressedSprite;
                    break;
                case SelectionState.Disabled:
                    // Like every other state colour, this one is multiplied by
                    // colors.colorMultiplier before fading.
                    targetColor = isUseDisabledColor.Value ? colors.disabledColor : Color.gray;
                    if (soundPreset != null)
                    {
                        textPreset = buttonLabeltextPreset.disabled;
                    }

                    newSprite = spriteState.disabledSprite;
                    break;
                default:
                    if (soundPreset != null)
                    {
                        textPreset = buttonLabeltextPreset.normal;
                    }

                    newSprite = null;
                    break;
            }

            // An inactive object skips the visuals, but the press sounds below still run and
            // prevState is still updated.
            if (gameObject.activeInHierarchy)
            {
                DoSpriteSwap(newSprite);
                StartColorTween(targetColor*colors.colorMultiplier, instant);

                if (textPreset != null)
                {
                    ChangeFontColor(textPreset);
                }
            }

            //押下と押下解除を行った場合には実行
			if (prevState != state)
			{
				// Leaving Pressed is checked first; a change that neither leaves nor enters
				// Pressed leaves sound null, which PlaySE ignores.
				if (prevState == SelectionState.Pressed)
				{
					DoUpAnimation();
					if (soundPreset != null)
					{
						sound = isPointerInside && !isDraggingWhenPointerUp
							? soundPreset.soundOnUp
							: soundPreset.soundOnCancel;
					}
				}
				else if (state == SelectionState.Pressed)
				{
					DoDownAnimation();
					if (soundPreset != null)
					{
						sound = soundPreset.soundOnDown;
					}
				}

				PlaySE(sound);
			}

			prevState = state;
		}

		//保持しているスプライトを変更する
		private void DoSpriteSwap(Sprite newSprite)
		{
			// Without an Image the sprite is left alone; a null newSprite clears the override, so
			// the Image's own sprite shows again.
			if (image == null)
			{
				return;
			}

			image.overrideSprite = newSprite;
		}

		//カラー変更時の挙動
		private void StartColorTween(Color targetColor, bool instant)
		{
			// Instant transitions pass a duration of 0; otherwise colors.fadeDuration is used for
			// the target and for each cached child.
			if (targetGraphic == null)
			{
				return;
			}

			//自分及び子要素すべてのカラーを変更する
			targetGraphic.CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);

			//子要素のカラー
			foreach (var graphic in targetGraphicChildren)
			{
				graphic.CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
			}
		}

		//押した時の挙動
		private void DoDownAnimation()
		{
			if (onPointerDownAnimation != null)
			{
				StartAnimation(trans, onPointerDownAnimation, scaleMultiplier);
			}
		}

		//離した時の挙動
		private void DoUpAnimation()
		{
			if (onPointerUpAnimation != null)
			{
				StartAnimation(trans, onPointerUpAnimation);
			}
		}

		//確実に解除する必要があるアニメーション:kill対象
		public void EndAnimation()
		{
			//離した時のアニメーション
			var anim = onPointerUpAnimation != null
				? trans.gameObject.GetDoTweenAnimation(onPointerUpAnimation.id)
				: null;

			// Killing both preset tweens and then forcing localScale to one leaves the button at
			// rest size, even if it was stopped mid-press.
			if (anim)
			{
				anim.DOKill();
			}

			//押下時のアニメーション
			anim = onPointerDownAnimation != null
				? trans.gameObject.GetDoTweenAnimation(onPointerDownAnimation.id)
				: null;

			if (anim)
			{
				anim.DOKill();
			}

			//UIをデフォルトサイズに戻しとく
			trans.localScale = Vector3.one;
		}

		//フォントの色を変更する
		private void ChangeFontColor(TextPreset preset)
		{
			if (this.label == null)
			{
				return;
			}

			if (preset != null)
			{
				this.label.color = preset.color;
			}
		}

		//なんか鳴らす=>Soundに移行
		private static void PlaySE(ButtonSoundPreset.SoundParamater param)
		{
			//再生中かどうか
			if (!UnityEngine.Application.isPlaying || param == null || !param.active)
			{
				return;
			}

			// Sounds play only in play mode and only for a non-null, active parameter; SEID is
			// cast to int for the system SE request.
			Singleton<CriSound>.Instance.Play(new CriSoundSystemSe((int)param.SEID, false), false);
		}

		//アニメーションさせるメソッド
		private static void StartAnimation(Transform trans, DoTweenAnimationPreset preset, float scaleMultiplier = 1f)
		{
			// Reuses the DOTweenAnimation already carrying the preset id, or adds one, so repeated
			// presses do not pile up components. The preset is applied through Copy and its end
			// vector is scaled; for example, an end of (0.9, 0.9, 1) with multiplier 1.2 becomes
			// (1.08, 1.08, 1.2). The tween is then rebuilt and played.
			var anim = trans.gameObject.GetDoTweenAnimation(preset.id)
				?? trans.gameObject.AddComponent<DOTweenAnimation>();
			anim.Copy(preset);
			anim.endValueV3 *= scaleMultiplier;
			anim.target = trans.GetComponent<RectTransform>();
			anim.CreateTween();
			anim.DOPlay();
		}

		/// <summary>
		/// Only writes a log line; both lists are ignored.
		/// </summary>
		public static void OnClickElementControl(List<string> showElements, List<string> hideElements)
		{
			//あえて何もしない
			Debug.Log("OnClickElementControl is Noting");
		}
        #endregion

        #region SharedInteractableState.IOriginalLock
        public void Lock(SharedInteractableState.LockFlag flag)
        {
            // Every flag except CanExecute also requests an input reset when the lock turns on.
            Lock(flag, !(flag == SharedInteractableState.LockFlag.CanExecute));
        }

        public void UnLock(SharedInteractableState.LockFlag flag)
        {
            UnLock(flag, !(flag == SharedInteractableState.LockFlag.CanExecute));
        }

        public void Lock(SharedInteractableState.LockFlag flag, bool isReset)
        {
            // resetLock is set before isLock so that DoLock sees the requested reset when the lock
            // turns on. Locking with two different flags sets both bits, and unlocking one of them
            // keeps the button locked.
            lockFlag |= flag;
            resetLock = isReset;
            isLock = lockFlag != SharedInteractableState.LockFlag.None;
        }

        public void UnLock(SharedInteractableState.LockFlag flag, bool isReset)
        {
            // Clears only the given bits, and the button unlocks only when no bit remains. Because
            // resetLock is set after isLock here, unlocking never runs a reset.
            lockFlag &= ~flag;
            isLock = lockFlag != SharedInteractableState.LockFlag.None;
            resetLock = isReset;
        }

        private bool resetLock;

        //ロックされた時に実行される処理
        private void DoLock()
        {
            // The request is used up once, so a later lock made without a reset request does not
            // clear input again.
            if (resetLock)
            {
                ResetInput();
                resetLock = false;
            }
        }


        //入力情報をリセット
        private void ResetInput()
        {
            isPointerInside = false;
            isDraggingWhenPointerUp = false;

            // Returns the Selectable to its normal state at once, without a fade.
            this.InstantClearState();
        }
        #endregion

        #region SharedInteractableMask.IMaskable
        public InteractableMask GetInteractableMask()
        {
            // A mask of 0 is reported as Default.
            return InteractableMask != 0 ? InteractableMask : InteractableMask.Default;
        }
        #endregion


        /// <summary>
        /// クリックイベント通知
        /// </summary>
        public IObservable<Unit> ObserveClicked()
        {
            return onClicked;
        }

        protected override void OnDisable()
        {
            // Tweens are killed and input is cleared before base.OnDisable, so a button hidden
            // mid-press comes back unpressed and at normal scale.
            EndAnimation();
            ResetInput();
            base.OnDisable();
        }
    }
}
