using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure
{
    /// <summary>
    /// The story scene's entry point: the Adventure sequence hands it the model, starts it and ends
    /// it; the scene's controller plays the scenario.
    /// </summary>
    public class SceneManager : MonoBehaviour
    {
        [SerializeField]
        private SceneController controller;

        public static SceneManager Instance { get; private set; }

        public SceneController Controller
        {
            get { return controller ?? (controller = GetComponentInChildren<SceneController>()); }
        }

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public IEnumerator OnInitialize(AdventureModel model)
        {
            yield return Controller.Initialize(model);
        }

        public void StartScene(Scene.Base scene)
        {
            Controller.Play();
        }

        public IEnumerator EndScene()
        {
            Controller.Terminate();
            yield break;
        }
    }
}
