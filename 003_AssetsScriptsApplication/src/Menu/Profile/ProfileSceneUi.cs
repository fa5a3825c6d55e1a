/*
 * Presentation side of the profile menu: keeps the displayed values in reactive properties that
 * mirror into the serialized text and display components, and turns user input into events. Data
 * flows in through the public Set methods, which update a property whose subscription writes it to
 * the screen. Input flows out as follows: edit buttons open a cloned editing window, and its
 * completed result is pushed into a subject. Navigation buttons push into their own subjects. The
 * owning scene subscribes to these subjects through the Observe methods. Every serialized
 * reference is null-checked, so any of them may be left unassigned.
 */
using System;
using Assets.Scripts.Application.Interactions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Profile
{
    public class ProfileSceneUi : MonoBehaviour
    {
        [SerializeField] FullnameDisplay displayOfFullname;
        [SerializeField] Text textOfNickname;
        [SerializeField] BirthdayDisplay displayOfBirthday;
        [SerializeField] Text textOfComment;
        [SerializeField] Text textOfOshimenName;
        [SerializeField] Button buttonToEditFullname;
        [SerializeField] Button buttonToEditNickname;
        [SerializeField] Button buttonToEditComment;
        [SerializeField] Button buttonToEditOshimen;
        [SerializeField] Button buttonToEditHomeSettings;
        [SerializeField] Button buttonToBack;
        [SerializeField] WindowTemplate windowTemplate;

        readonly ReactiveProperty<Fullname> fullname = new ReactiveProperty<Fullname>();
        readonly StringReactiveProperty nickname = new StringReactiveProperty(string.Empty);
        readonly ReactiveProperty<Birthday> birthday = new ReactiveProperty<Birthday>();
        readonly StringReactiveProperty comment = new StringReactiveProperty(string.Empty);
        readonly StringReactiveProperty oshimenName = new StringReactiveProperty(string.Empty);

        /// <summary>
        /// These subjects do not replay, so a subscriber only receives events raised after it
        /// subscribes.
        /// </summary>
        readonly Subject<Fullname> onFullnameEditted = new Subject<Fullname>();
        readonly Subject<string> onNicknameEditted = new Subject<string>();
        readonly Subject<string> onCommentEditted = new Subject<string>();
        readonly Subject<Unit> onGoToOshimenEdit = new Subject<Unit>();
        readonly Subject<Unit> onGoToHomeSettingsEdit = new Subject<Unit>();
        readonly Subject<Unit> onGoToBack = new Subject<Unit>();

        void Awake()
        {
            // Registering the subjects with AddTo disposes them when this component is destroyed.
            onFullnameEditted.AddTo(this);
            onNicknameEditted.AddTo(this);
            onCommentEditted.AddTo(this);
            onGoToOshimenEdit.AddTo(this);
            onGoToHomeSettingsEdit.AddTo(this);
            onGoToBack.AddTo(this);

            // Subscribing writes the property's current value to the display at once, then each
            // change after that.
            fullname.AddTo(this).Subscribe(x =>
            {
                if (displayOfFullname != null)
                {
                    displayOfFullname.SetValue(x);
                }
            }).AddTo(this);
            nickname.AddTo(this).Subscribe(x =>
            {
                if (textOfNickname != null)
                {
                    textOfNickname.text = x;
                }
            }).AddTo(this);
            birthday.AddTo(this).Subscribe(x =>
            {
                if (displayOfBirthday != null)
                {
                    displayOfBirthday.SetValue(x);
                }
            }).AddTo(this);
            comment.AddTo(this).Subscribe(x =>
            {
                if (textOfComment != null)
                {
                    textOfComment.text = x;
                }
            }).AddTo(this);
            oshimenName.AddTo(this).Subscribe(x =>
            {
                if (textOfOshimenName != null)
                {
                    textOfOshimenName.text = x;
                }
            }).AddTo(this);

            if (buttonToEditFullname != null)
            {
                // Unassigned buttons are skipped, so the matching action is simply unavailable.
                buttonToEditFullname.OnClickAsObservable().Subscribe(_ => OpenFullnameEditWindow()).AddTo(this);
            }
            if (buttonToEditNickname != null)
            {
                buttonToEditNickname.onClick.AsObservable().Subscribe(_ => OpenNicknameEditWindow()).AddTo(this);
            }
            if (buttonToEditComment != null)
            {
                buttonToEditComment.onClick.AsObservable().Subscribe(_ => OpenCommentEditWindow()).AddTo(this);
            }
            if (buttonToEditOshimen != null)
            {
                buttonToEditOshimen.onClick.AsObservable().Subscribe(_ => GoToOshimenEdit()).AddTo(this);
            }
            if (buttonToEditHomeSettings != null)
            {
                buttonToEditHomeSettings.onClick.AsObservable().Subscribe(_ => GoToHomeSettingsEdit()).AddTo(this);
            }
            if (buttonToBack != null)
            {
                buttonToBack.onClick.AsObservable().Subscribe(_ => GoToBack()).AddTo(this);
                // Registered only when the back button exists, because that button is the redirect
                // target.
                BackKeyEvent.AsInterface().RedirectTo(buttonToBack);
            }
        }

        /// <summary>
        /// The completed result arrives as an array with the last name at index 0 and the first
        /// name at index 1. For example, ["Yamada","Taro"] becomes Fullname("Taro","Yamada").
        /// </summary>
        void OpenFullnameEditWindow()
        {
            OpenEditWindow<ITextEditWindow>(
                    x => x.SetupToEditFullname(fullname.Value)
                ).ObserveEditCompleted()
                .Subscribe(x => onFullnameEditted.OnNext(new Fullname(x[1], x[0]))).AddTo(this);
        }

        void OpenNicknameEditWindow()
        {
            // Each opening adds a subscription that lives as long as this component. The window is
            // prefilled with the currently displayed nickname.
            OpenEditWindow<ITextEditWindow>(
                    x => x.SetupToEditNickname(nickname.Value)
                ).ObserveEditCompleted()
                .Subscribe(x => onNicknameEditted.OnNext(x[0])).AddTo(this);
        }

        void OpenCommentEditWindow()
        {
            // Only the first element of the completed result is used as the new comment.
            OpenEditWindow<ITextEditWindow>(
                    x => x.SetupToEditComment(comment.Value)
                ).ObserveEditCompleted()
                .Subscribe(x => onCommentEditted.OnNext(x[0])).AddTo(this);
        }

        /// <summary>
        ///     編集用のウィンドウを開きます。
        /// </summary>
        /// <typeparam name="TWindow">編集用のウィンドウの型。</typeparam>
        /// <param name="initialization">編集用のウィンドウを開いたあとに実行する初期化処理。</param>
        /// <returns>編集用のウィンドウ。</returns>
        TWindow OpenEditWindow<TWindow>(Func<WindowTemplate, TWindow> initialization) where TWindow : class, IWindow
        {
            // Initialization is required because it is the only way the caller gets the typed
            // window back.
            if (initialization == null)
                throw new ArgumentNullException("initialization");

            if (windowTemplate != null)
            {
                // The template is cloned under its own parent and set up before it is activated,
                // so the window is configured before it shows.
                var alteration = Instantiate(windowTemplate.gameObject);
                alteration.transform.SetParent(windowTemplate.transform.parent);

                var template = alteration.GetComponent<WindowTemplate>();
                var result = initialization(template);
                alteration.SetActive(true);

                if (result != null)
                    return result;
            }

            // Reached when no template is assigned or initialization returns null, so callers
            // never receive a null window.
            throw new Exception();
        }

        void GoToOshimenEdit()
        {
            // Only raises the event; the scene decides where to navigate.
            onGoToOshimenEdit.OnNext(Unit.Default);
        }

        void GoToHomeSettingsEdit()
        {
            onGoToHomeSettingsEdit.OnNext(Unit.Default);
        }

        void GoToBack()
        {
            onGoToBack.OnNext(Unit.Default);
        }

        /// <summary>
        /// The string setters replace null with an empty string, while full name and birthday are
        /// stored as given.
        /// </summary>
        public void SetFullname(Fullname value)
        {
            fullname.Value = value;
        }

        public void SetNickname(string value)
        {
            nickname.Value = value ?? string.Empty;
        }

        public void SetBirthday(Birthday value)
        {
            birthday.Value = value;
        }

        public void SetComment(string value)
        {
            comment.Value = value ?? string.Empty;
        }

        public void SetOshimenName(string value)
        {
            oshimenName.Value = value ?? string.Empty;
        }

        /// <summary>
        /// The scene subscribes here and passes each value to the Profile for checking and saving.
        /// </summary>
        public IObservable<Fullname> ObserveFullnameEditted()
        {
            return onFullnameEditted;
        }

        public IObservable<string> ObserveNicknameEditted()
        {
            return onNicknameEditted;
        }

        public IObservable<string> ObserveCommentEditted()
        {
            return onCommentEditted;
        }

        public IObservable<Unit> ObserveGoToOshimenEdit()
        {
            return onGoToOshimenEdit;
        }

        public IObservable<Unit> ObserveGoToHomeSettingsEdit()
        {
            return onGoToHomeSettingsEdit;
        }

        /// <summary>
        /// Raised by the back button, and by the back key when it is redirected.
        /// </summary>
        public IObservable<Unit> ObserveGoToBack()
        {
            return onGoToBack;
        }
    }
}
