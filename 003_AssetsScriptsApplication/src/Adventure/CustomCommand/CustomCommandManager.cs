/*
 * Registers the project's custom script commands with the Utage engine and holds the scene objects
 * those commands act on. OnBootInit hooks CreateCustomCommand into AdvCommandParser, so each
 * command ID read from a scenario row is mapped to a command object. Many of those commands
 * receive this manager so they can reach its serialized controllers. OnBootInit also listens to
 * the engine's selection events, which hide and restore the skip button and record the chosen
 * index on the model. A nested Storage keeps values between commands, such as the last background
 * row that BgRestore replays.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Adventure.ResourceFile;
using Assets.Scripts.Application.Adventure.UI;
using Assets.Scripts.Application.Adventure.UtageExtension;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    [RequireComponent(typeof(AdvEngine))]
    public class CustomCommandManager : AdvCustomCommandManager
    {
        /// <summary>
        /// Shared command returned for BgRestore when no Bg row has been stored yet.
        /// </summary>
        private static readonly AdvCommand Dummy = new Dummy();

        [SerializeField]
        private SceneController sceneController;
        [SerializeField]
        private CaptionController captionController;

        [SerializeField]
        private GameObject skipButton;

        [SerializeField]
        private AnimationCurve cameraMoveCurve;

        [SerializeField]
        private TextGroupController titleAnimController;
        [SerializeField]
        private TextGroupController endAnimController;

        [SerializeField]
        private GameObject mainScenarioAnim;

        [SerializeField]
        private ChoiceEffectController kiramekiUpController;
        [SerializeField]
        private ChoiceEffectController tokimekiUpController;

        [SerializeField]
        private TutorialProfileController tutorialProfileController;

        [SerializeField]
        private AdvUguiMessageWindowExtension messageWindow;
        [SerializeField]
        private AdvUguiManagerExtension uiManager;

        [SerializeField]
        private BirthdaySceneObjectContainer birthdaySceneObjectContainer;

        /// <summary>
        /// Built lazily by CustomContainer and registered with the scene controller for disposal in
        /// OnBootInit.
        /// </summary>
        private CompositeCustomSceneObjectContainer customContainer;


        private AdvEngine _engine;

        /// <summary>
        /// Fetched from the same GameObject on first access; RequireComponent ensures an AdvEngine
        /// is there.
        /// </summary>
        public AdvEngine Engine
        {
            get { return _engine ?? (_engine = GetComponent<AdvEngine>()); }
        }

        public SceneController SceneController
        {
            get { return sceneController; }
        }

        public CaptionController CaptionController
        {
            get { return captionController; }
        }

        public GameObject SkipButton
        {
            get { return skipButton; }
        }

        public AnimationCurve CameraMoveCurve
        {
            get { return cameraMoveCurve; }
        }

        public TextGroupController TitleAnimController
        {
            get { return titleAnimController; }
        }
        public TextGroupController EndAnimController
        {
            get { return endAnimController; }
        }

        public GameObject MainScenarioAnim
        {
            get { return mainScenarioAnim; }
        }

        public ChoiceEffectController KiramekiUpController
        {
            get { return kiramekiUpController; }
        }
        public ChoiceEffectController TokimekiUpController
        {
            get { return tokimekiUpController; }
        }

        public TutorialProfileController TutorialProfileController
        {
            get { return tutorialProfileController; }
        }

        public AdvUguiMessageWindowExtension MessageWindow
        {
            get { return messageWindow; }
        }

        public AdvUguiManagerExtension UiManager
        {
            get { return uiManager; }
        }

        public BirthdaySceneObjectContainer BirthdaySceneObjectContainer
        {
            get { return birthdaySceneObjectContainer; }
        }

        /// <summary>
        /// Lists the concrete containers; CustomContainer filters out nulls, so an unassigned
        /// birthday container is simply left out.
        /// </summary>
        private IEnumerable<ICustomSceneObjectContainer> CustomContainers
        {
            get
            {
                yield return BirthdaySceneObjectContainer;
            }
        }

        public CompositeCustomSceneObjectContainer CustomContainer
        {
            // Created once, so a BirthdaySceneObjectContainer assigned after the first access is
            // not picked up.
            get {return customContainer ?? (customContainer = new CompositeCustomSceneObjectContainer(CustomContainers.Where(x => x != null))); }
        }

        /// <summary>
        /// Taken from UiManager, whereas OnBootInit subscribes through Engine.SelectionManager;
        /// returns null when no UI manager is assigned.
        /// </summary>
        public AdvUguiSelectionManager SelectionManager
        {
            get
            {
                if (UiManager == null)
                {
                    return null;
                }
                return UiManager.SelectionManager;
            }
        }

        public override void OnBootInit()
        {
            base.OnBootInit();

            // From here on, every command ID the parser reads goes through CreateCustomCommand; an
            // ID it doesn't handle leaves command unchanged.
            AdvCommandParser.OnCreateCustomCommandFromID += CreateCustomCommand;

            Engine.SelectionManager.OnBeginShow.AddListener(OnSelectionBeginShow);
            Engine.SelectionManager.OnSelected.AddListener(OnSelectionSelected);

            // Uses Unity's object truth test, so a missing or destroyed SceneController skips the
            // registration.
            if (SceneController)
            {
                SceneController.AddDisposable(CustomContainer);
            }
        }


        /// <summary>
        /// Created on first use and kept for the manager's lifetime, so stored values last across
        /// commands.
        /// </summary>
        private Storage _tempStorage;
        public Storage TempStorage
        {
            get { return _tempStorage ?? (_tempStorage = new Storage()); }
        }

        //テンポラリ変数を格納するクラス
        public class Storage
        {
            /// <summary>
            /// Values are stored as object, and Get and Pull cast them back to the requested T, so
            /// reading with a type other than the one pushed throws InvalidCastException.
            /// </summary>
            private Dictionary<string, object> storage = new Dictionary<string, object>();

            public void Push<T>(string key, T value)
            {
                // Indexer assignment overwrites an existing key instead of throwing on a
                // duplicate.
                storage[key] = value;
            }

            public T Get<T>(string key)
            {
                // A missing key yields default(T), for example null for StringGridRow or 0 for
                // int, and nothing is added.
                T ret = default(T);
                if (storage.ContainsKey(key))
                {
                    ret = (T) storage[key];
                }
                return ret;
            }

            /// <summary>
            /// valueIfNotFound is used only when the key is absent, not when the stored value
            /// itself is null.
            /// </summary>
            public T Get<T>(string key, T valueIfNotFound)
            {
                T ret = valueIfNotFound;
                if (storage.ContainsKey(key))
                {
                    ret = (T) storage[key];
                }
                return ret;
            }

            /// <summary>
            /// Works like Get but removes the key once it is read, so a second Pull of the same key
            /// gets the default.
            /// </summary>
            public T Pull<T>(string key)
            {
                T ret = default(T);
                if (storage.ContainsKey(key))
                {
                    ret = (T) storage[key];
                    //取得と同時に消しちゃう
                    storage.Remove(key);
                }
                return ret;
            }

            /// <summary>
            /// Returns valueIfNotFound when the key is absent; a key that is present is still
            /// removed after it is read.
            /// </summary>
            public T Pull<T>(string key, T valueIfNotFound)
            {
                T ret = valueIfNotFound;
                if (storage.ContainsKey(key))
                {
                    ret = (T)storage[key];
                    //取得と同時に消しちゃう
                    storage.Remove(key);
                }
                return ret;
            }

            public bool Contains(string key)
            {
                return storage.ContainsKey(key);
            }
        }

        /// <summary>
        /// Most commands receive this manager, or CustomContainer, so they can reach serialized
        /// scene objects when they run.
        /// </summary>
        private void CreateCustomCommand(string id, StringGridRow row, AdvSettingDataManager dataManager, ref AdvCommand command)
        {
            switch (id)
            {
                //キャッシュして独自実装したコマンドはここに追加
                case "Bg":
                    // Stored at parse time, so a BgRestore replays the last Bg row parsed before
                    // it, and Bg rows parsed after it don't change it.
                    TempStorage.Push("LastBgRow", row);
                    command = new AdvCommandBg(row, dataManager);
                    break;
                case "BgRestore":
                    if (TempStorage.Contains("LastBgRow"))
                    {
                        // Builds a fresh AdvCommandBg from the stored row for each BgRestore; Get
                        // leaves the row stored, so later BgRestores can use it too.
                        command = new AdvCommandBg(TempStorage.Get<StringGridRow>("LastBgRow"), dataManager);
                    }
                    else
                    {
                        command = Dummy;
                    }
                    break;
                case "Title":
                    command = new Title(row, this);
                    break;
                case "SubTitle":
                    command = new SubTitle(row, this);
                    break;
                case "SkipEnable":
                    command = new SkipEnable(row, this);
                    break;
                case "ShakeStop":
                    command = new ShakeStop(row);
                    break;
                case "CameraMove":
                    command = new CameraMove(row, this);
                    break;
                case "CameraZoom":
                    command = new CameraZoom(row, this);
                    break;
                case "MessageWindow":
                    command = new MessageWindow(row);
                    break;
                case "NameType":
                    command = new NameType(row, this);
                    break;
                case "LayerColor":
                    command = new LayerColor(row);
                    break;
                case "TalkFade":
                    command = new TalkFade(row);
                    break;
                case "SceneText":
                    command = new SceneText<SceneTextController>(row);
                    break;
                case "TextGroup":
                    command = new TextGroup(row);
                    break;
				case "StopInBuildBgm":
					command = new StopInBuildBgm(row);
					break;
                case "TitleAnim":
                    // TitleAnim and EndAnim share one command class, told apart by the controller
                    // and the flag passed in.
                    command = new TitleEndAnim(row, TitleAnimController, this, true);
                    break;
                case "EndAnim":
                    command = new TitleEndAnim(row, EndAnimController, this, false);
                    break;
                case "OrderInLayer":
                    command = new OrderInLayer(row);
                    break;
                case "PlayAnim":
                    // The animation and custom-object commands receive CustomContainer instead of
                    // this manager.
                    command = new PlayAnim(row, CustomContainer);
                    break;
                case "ResumeAnim":
                    command = new ResumeAnim(row, CustomContainer);
                    break;
                case "WaitAnimPause":
                    command = new WaitAnimPause(row, CustomContainer);
                    break;
                case "WaitAnimEnd":
                    command = new WaitAnimEnd(row, CustomContainer);
                    break;
                case "BirthFestivalInit":
                    command = new BirthFestivalInit(row, CustomContainer);
                    break;

                case "TweenClear":
                    command = new TweenClear(row);
                    break;
                case "PageClear":
                    command = new PageClear(row);
                    break;

                case "EnableCustomObject":
                    command = new EnableCustomObject(row, CustomContainer);
                    break;
                case "ChoiceEffect":
                    command = new ChoiceEffect(row, this);
                    break;
                case "NameClear":
                    command = new NameClear(row, this);
                    break;
                case "ProfileInput":
                    command = new ProfileInput(row, this);
                    break;
                case "NameRankUp":
                    command = new NameRankUp(row);
                    break;
                case "MainScenarioAnim":
                    command = new MainScenarioAnim(row, this.MainScenarioAnim);
                    break;
                case "WaitUITextEffectEnd":
                    command = new WaitUITextEffectEnd(row, CustomContainer);
                    break;
                case "StartupSkipButton":
                    command = new StartupSkipButton(row, this);
                    break;
                case "StartupMessageWindow":
                    command = new StartupMessageWindow(row, this);
                    break;
                case "SkipTrue":
                    command = new SkipTrue(row, this);
                    break;
                // Bgm, Se and Ambience all map to ADXPlaySound, which gets the data manager as
                // well as the row.
                case "Bgm":
                case "Se":
                case "Ambience":
                    command = new ADXPlaySound(row, dataManager);
                break;
                case "Voice":
                    command = new ADXPlayVoice(row);
                    break;
                case "StopBgm":
                    command = new ADXStop(row, CueSheetType.BGM);
                    break;
                case "StopSe":
                case "StopAmbience":
                    // StopAmbience uses the SE cue sheet type, the same as StopSe.
                    command = new ADXStop(row, CueSheetType.SE);
                    break;
                case "StopVoice":
                    command = new ADXStop(row, CueSheetType.Voice);
                    break;
                case "StopSound":
                    // Unlike the other stop commands, no cue sheet type is passed here.
                    command = new ADXStop(row);
                    break;
            }
        }

        private void OnSelectionBeginShow(AdvSelectionManager manager)
        {
            // The skip button is hidden while choices are on screen and shown again in
            // OnSelectionSelected.
            SkipButton.SetActive(false);
        }

        /// <summary>
        /// Plays the decide sound and restores the skip button on every selection, before the
        /// checks below decide whether the index is recorded.
        /// </summary>
        private void OnSelectionSelected(AdvSelectionManager manager)
        {
            // 決定した時にだけ再生される音
            Sound.Instance.PlayInBuildSE("main_1001_sys");
            SkipButton.SetActive(true);

            if (SceneController)
            {
                var model = SceneController.Model;
                if (model == null)
                {
                    return;
                }

                // Only the first selection is recorded; once ChoicedIndex is non-zero, later
                // selections leave it as it is.
                if (model.ChoicedIndex != 0)
                {
                    return;
                }

                if (!manager.IsSelected)
                {
                    return;
                }

                var selection = manager.Selected;
                if (selection == null)
                {
                    return;
                }

                // The choice index comes from the selection row's ExArg1 cell; an empty cell, or a
                // value of zero or less, leaves ChoicedIndex unchanged.
                if (selection.RowData.IsEmptyCell("ExArg1"))
                {
                    return;
                }

                var index = selection.RowData.ParseCellOptional("ExArg1", 0);

                if (index <= 0)
                {
                    return;
                }

                model.ChoicedIndex = index;

                // The read-story request starts only when the model is not aborted and asks for
                // it, and it runs on Hanger's coroutine rather than this component's.
                if (!model.IsAbort)
                {
                    if (model.IsNeedRequestStoryRead)
                    {
                        Hanger.Instance.StartCoroutine(StoryService.RequestPostStoryRead(model));
                    }
                }
            }
        }
    }
}
