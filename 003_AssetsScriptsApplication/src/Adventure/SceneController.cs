using System;
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure
{
    /// <summary>
    /// Plays one story: boots the story engine with the model's scenarios, so that the custom
    /// commands are registered and parsed, hands the player's data to the scenario, plays it from the
    /// label named by the scenario id, and marks the model ended when the scenario has run out.
    /// </summary>
    public class SceneController : MonoBehaviour
    {
        [SerializeField]
        private AdvEngine engine;

        [SerializeField]
        private GameObject skipButton;

        private readonly CompositeDisposable disposables = new CompositeDisposable();

        public AdventureModel Model { get; private set; }

        public StartupSettings StartupSettings { get; private set; }

        public GameObject SkipButton
        {
            get { return skipButton; }
        }

        public AdvEngine Engine
        {
            get { return engine ?? (engine = FindObjectOfType<AdvEngine>()); }
        }

        /// <summary>
        /// Set by a scenario that starts its own music for what follows the story.
        /// </summary>
        public bool IsDontStopBGMOnEnd { get; set; }

        public void AddDisposable(IDisposable disposable)
        {
            disposables.Add(disposable);
        }

        /// <summary>
        /// The startup commands of the scenario are applied while it is read, so the settings are
        /// made before the boot and applied after it.
        /// </summary>
        public IEnumerator Initialize(AdventureModel model)
        {
            Model = model;
            StartupSettings = new StartupSettings();
            StartupSettings.Initialize();
            Engine.BootFromExportData(model.Scenarios, string.Empty);
            ParamExchanger.UpdateGameParamToAdvParam(Engine.Param, model);
            if (SkipButton != null)
            {
                var button = SkipButton.GetComponent<Button>();
                if (button != null)
                {
                    // Skipping reads through the text up to the next choice.
                    button.OnClickAsObservable().Subscribe(_ => Engine.Config.IsSkip = true).AddTo(disposables);
                }
            }
            StartupSettings.Apply(this);
            yield break;
        }

        public void Play()
        {
            Engine.JumpScenario(Model.ScenarioId);
        }

        private void Update()
        {
            if (Model == null || Model.IsEnd || !Engine.IsEndScenario)
            {
                return;
            }
            ParamExchanger.UpdateAdvParamToGameParam(Engine.Param);
            Model.IsEnd = true;
        }

        public void Terminate()
        {
            if (!IsDontStopBGMOnEnd)
            {
                Singleton<Sound>.Instance.StopBgm();
            }
            disposables.Dispose();
            Model = null;
        }
    }
}
