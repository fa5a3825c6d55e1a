/*
 * Drives the transfer dialog as a state machine over five states. Each state's handlers toggle a
 * panel and route the back key. The mail field, caution text and result code are exposed as
 * properties, and two click streams are exposed for the controller. Initialize must run before
 * use: it registers enter and exit handlers for every state, advances the machine on fixed
 * updates, queues Hide, and binds each button either to a state change or to a subject. The
 * Caution and Description close buttons return to the machine's previous state. A remembered
 * origin address keeps the take-over button disabled until the user changes the text.
 */
using System;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Option
{
    /// <summary>
    /// 引継ぎウィンドウ
    /// </summary>
    public class InheritWindow : MonoBehaviour
    {
        /// <summary>
        /// 状態
        /// </summary>
        public enum State
        {

            /// <summary>
            /// 非表示
            /// </summary>
            Hide,

            /// <summary>
            /// メール入力
            /// </summary>
            Input,

            /// <summary>
            /// 注意
            /// </summary>
            Caution,

            /// <summary>
            /// 結果
            /// </summary>
            Result,

            /// <summary>
            /// 説明
            /// </summary>
            Description,

        }

        /// <summary>
        /// 全体
        /// </summary>
        [SerializeField]
        private GameObject root;

        /// <summary>
        /// 入力ウィンドウ
        /// </summary>
        [SerializeField]
        private GameObject window;
        /// <summary>
        /// 問い合わせするボタン
        /// </summary>
        [SerializeField]
        private UIButton button;
        /// <summary>
        /// 非表示の問い合わせするボタン
        /// </summary>
        [SerializeField] 
        private GameObject disableButtonObject;
        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [SerializeField]
        private UIButton closeButton;

        /// <summary>
        /// メール入力Input
        /// </summary>
        [SerializeField]
        private InputField mailInput;

        /// <summary>
        /// 説明ボタン
        /// </summary>
        [SerializeField]
        private UIButton descriptionButton;

        /// <summary>
        /// 警告ウィンドウ
        /// </summary>
        [SerializeField]
        private GameObject cautionWindow;

        /// <summary>
        /// 警告閉じるボタン
        /// </summary>
        [SerializeField]
        private UIButton cautionCloseButton;

        /// <summary>
        /// 警告テキスト
        /// </summary>
        [SerializeField]
        private Text cautionText;

        /// <summary>
        /// 結果ウィンドウ
        /// </summary>
        [SerializeField]
        private GameObject resultWindow;
        /// <summary>
        /// 結果貼り付けるボタン
        /// </summary>
        [SerializeField]
        private UIButton resultPasteButton;

        /// <summary>
        /// 結果閉じるボタン
        /// </summary>
        [SerializeField]
        private UIButton resultCloseButton;

        /// <summary>
        /// 結果メールテキスト
        /// </summary>
        [SerializeField]
        private Text resultMailText;

        /// <summary>
        /// 結果引継ぎコードテキスト
        /// </summary>
        [SerializeField]
        private Text resultInheritCodeText;

        /// <summary>
        /// 結果説明ボタン
        /// </summary>
        [SerializeField]
        private UIButton resultDescritptionButton;

        /// <summary>
        /// Explanation panel shown in the Description state; it can be opened from both the input
        /// panel and the result panel.
        /// </summary>
        [SerializeField]
        private GameObject descriptionWindow;

        /// <summary>
        /// Closes the explanation by going back to the state machine's previous state.
        /// </summary>
        [SerializeField]
        private UIButton descriptionCloseButton;

        /// <summary>
        /// Address taken by the first MailAddress set since the last Hide; null means none has been
        /// taken yet. The take-over button is disabled while the field text equals it.
        /// </summary>
        private string _mailAddressOrigin;

        /// <summary>
        /// Fired by the take-over button; the controller subscribes through ObserveTakeOverClicked.
        /// </summary>
        private Subject<Unit> onTakeOverClicked = new Subject<Unit>();

        /// <summary>
        /// Fired by the result panel's paste button; the controller subscribes through
        /// ObserveTakeOverPasteClicked.
        /// </summary>
        private Subject<Unit> onTakeOverPasteClicked = new Subject<Unit>();

        /// <summary>
        /// Shared by every state handler; SetState feeds it and the fixed-update subscription in
        /// Initialize calls its Update.
        /// </summary>
        private StateMachine stateMachine = new StateMachine();

        /// <summary>
        /// Reading returns the live input field text; writing updates both the input field and the
        /// result label.
        /// </summary>
        public string MailAddress
        {
            get
            {
                return this.mailInput.text;
            }
            set
            {
                // 最初だけ入力せず　貼り付けで表示
                if (this._mailAddressOrigin == null)
                {
                    this._mailAddressOrigin = value;
                }
                this.mailInput.text = value;
                this.resultMailText.text = value;
            }
        }

        public string CautionText
        {
            set
            {
                this.cautionText.text = value;
            }
        }

        public string ResultInheritCode
        {
            get
            {
                // A missing result label yields an empty code rather than an exception.
                return this.resultInheritCodeText != null ? this.resultInheritCodeText.text : string.Empty;
            }
            set
            {
                if (this.resultInheritCodeText != null)
                {
                    this.resultInheritCodeText.text = value;
                }
            }
        }

        /// <summary>
        /// メール入力をもとに相談するボタンの有効無効を変更する
        /// </summary>
        /// <param name="mail">入力アドレス文字列</param>
        private void setActiveInheritButton(string mail)
        {
            // Example: with origin "a@b", the text "a@b" or "" disables the button and "c@d"
            // enables it. With a null origin, any non-empty text enables it.
            var interable = mail != this._mailAddressOrigin && mail != string.Empty;
            this.button.interactable = interable;
            // The disabled-looking object is shown exactly when the real button is not
            // interactable.
            this.disableButtonObject.SetActive(!interable);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // メール入力される
            this.onTakeOverClicked.AddTo(this);
            // Both subjects are disposed along with this component, which releases their
            // subscribers.
            this.onTakeOverPasteClicked.AddTo(this);

            // Polls the field text every frame and re-evaluates the button on each change,
            // covering both typing and programmatic sets.
            mailInput.ObserveEveryValueChanged(input => input.text)
                .Subscribe(mail =>
                {
                    this.setActiveInheritButton(mail);
                })
                .AddTo(this);

            // Each state keeps its back-key redirect in a local captured by its own handlers. The
            // Input redirect is not released when leaving Input, only on entering Hide.
            System.IDisposable inputBackKeyEventDisposable = null;

            stateMachine.Register((int)State.Input, null,
            (previous, current) =>
            {
                this.setActiveInheritButton(this.MailAddress);

                // The null check stops repeated entries into Input, for example returning from
                // Caution, from stacking a second redirect.
                if (inputBackKeyEventDisposable == null)
                {
                    inputBackKeyEventDisposable = BackKeyEvent.AsInterface().RedirectTo(this.closeButton);
                }
                window.SetActive(true);
            },
            (current, next) =>
            {
                window.SetActive(false);
            });


            System.IDisposable descriptionBackKeyEventDisposable = null;

            stateMachine.Register((int)State.Description, null,
            (previous, current) =>
            {
                // While the panel is shown, the back key presses this panel's close button; the
                // redirect is disposed and cleared on exit.
                descriptionBackKeyEventDisposable = BackKeyEvent.AsInterface().RedirectTo(this.descriptionCloseButton);
                descriptionWindow.SetActive(true);
            },
            (current, next) =>
            {
                descriptionBackKeyEventDisposable.Dispose();
                descriptionBackKeyEventDisposable = null;
                descriptionWindow.SetActive(false);
            });

            System.IDisposable cautionBackKeyEventDisposable = null;

            // 警告時の挙動
            stateMachine.Register((int)State.Caution, null,
            (previous, current) =>
            {
                // The back key presses cautionCloseButton, which returns to the previous state.
                cautionBackKeyEventDisposable = BackKeyEvent.AsInterface().RedirectTo(this.cautionCloseButton);
                cautionWindow.SetActive(true);
            },
            (current, next) =>
            {
                cautionBackKeyEventDisposable.Dispose();
                cautionBackKeyEventDisposable = null;
                cautionWindow.SetActive(false);
            });

            System.IDisposable resultBackKeyEventDisposable = null;

            stateMachine.Register((int)State.Result, null,
            (previous, current) =>
            {
                // The back key presses resultCloseButton, which moves to Hide.
                resultBackKeyEventDisposable = BackKeyEvent.AsInterface().RedirectTo(this.resultCloseButton);
                resultWindow.SetActive(true);
            },
            (current, next) =>
            {
                resultBackKeyEventDisposable.Dispose();
                resultBackKeyEventDisposable = null;
                resultWindow.SetActive(false);
            });

            // 閉じる挙動
            stateMachine.Register((int)State.Hide, null,
            (previous, current) =>
            {
                // Entering Hide releases the Input redirect and clears the origin, so the next
                // MailAddress set becomes the new origin.
                if (inputBackKeyEventDisposable != null)
                {
                    inputBackKeyEventDisposable.Dispose();
                    inputBackKeyEventDisposable = null;
                }

                root.SetActive(false);
                this._mailAddressOrigin = null;
            },
            (current, next) =>
            {
                // Any exit from Hide reactivates root.
                root.SetActive(true);
            });


            // The state machine is updated on every fixed update for as long as this component
            // lives.
            Observable.EveryFixedUpdate()
                .Subscribe(_ =>
                {
                    if (this.stateMachine != null)
                    {
                        this.stateMachine.Update();
                    }
                })
                .AddTo(this);

            // The window starts by queuing Hide, whose enter handler deactivates root.
            stateMachine.SetNext((int)State.Hide);

            if (null != this.closeButton)
            {
                this.closeButton.OnClickAsObservable().Subscribe(_ =>
                {
                    this.SetState(State.Hide);
                }).AddTo(this);
            }

            if (null != this.button)
            {
                this.button.OnClickAsObservable().Subscribe(_ =>
                {
                    this.onTakeOverClicked.OnNext(Unit.Default);
                }).AddTo(this);
            }
            if (this.descriptionButton != null)
            {
                this.descriptionButton.OnClickAsObservable().Subscribe(_ =>
                {
                    this.SetState(State.Description);
                }).AddTo(this);
            }

            if (null != this.resultCloseButton)
            {
                this.resultCloseButton.OnClickAsObservable().Subscribe(_ =>
                {
                    this.SetState(State.Hide);
                }).AddTo(this);
            }

            if (null != this.resultPasteButton)
            {
                this.resultPasteButton.OnClickAsObservable().Subscribe(_ =>
                {
                    this.onTakeOverPasteClicked.OnNext(Unit.Default);
                }).AddTo(this);
            }
            if (this.resultDescritptionButton != null)
            {
                this.resultDescritptionButton.OnClickAsObservable().Subscribe(_ =>
                {
                    this.SetState(State.Description);
                }).AddTo(this);
            }
            if (this.descriptionCloseButton != null)
            {
                this.descriptionCloseButton.OnClickAsObservable().Subscribe(_ =>
                {
                    // Description is set only from the input and result panels, so going back
                    // reopens whichever of those was showing.
                    this.SetState((State)this.stateMachine.PreviousStateID);
                }).AddTo(this);
            }

            if (null != this.cautionCloseButton)
            {
                this.cautionCloseButton.OnClickAsObservable().Subscribe(_ =>
                {
                    // Caution is set only after a take-over click from the input panel, so going
                    // back reopens Input with the typed address kept.
                    this.SetState((State)this.stateMachine.PreviousStateID);
                }).AddTo(this);
            }
        }

        /// <summary>
        /// The single public way to change state; the enum is passed as its int id.
        /// </summary>
        public void SetState(State state)
        {
            this.stateMachine.SetNext((int)state);
        }

        public IObservable<Unit> ObserveTakeOverClicked()
        {
            return this.onTakeOverClicked;
        }

        public IObservable<Unit> ObserveTakeOverPasteClicked()
        {
            return this.onTakeOverPasteClicked;
        }
    }
}
