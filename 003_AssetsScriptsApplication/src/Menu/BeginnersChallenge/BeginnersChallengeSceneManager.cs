/*
 * Entry point for the beginner challenge scene. StartScene initializes the controller, marks the
 * scene done when home is clicked, and completes the start-scene stream. ShowEffects then runs the
 * achievement sequence, which needs the controller to be initialized first.
 */
using System;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Menu.Common;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.BeginnersChallenge
{
    public class BeginnersChallengeSceneManager : ManagerBase
    {
        [SerializeField]
        private BeginnersChallengeController beginnersChallengeController;

        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so Instance is null outside this component's
        /// lifetime.
        /// </summary>
        private static BeginnersChallengeSceneManager instance;

        public static BeginnersChallengeSceneManager Instance
        {
            get { return instance; }
        }

        private Subject<Unit> onStartScene = new Subject<Unit>();

        public IObservable<Unit> OnStartSceneAsObservable()
        {
            return onStartScene.AsObservable();
        }

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            instance = null;
        }

        public override void StartScene(Scene.Base scene)
        {
            base.StartScene(scene);
            beginnersChallengeController.Initialize();

            beginnersChallengeController.ObserveHomeButtonClicked().Subscribe(_ =>
            {
                IsDone = true;
            });

            // Completing the subject tells subscribers that the scene has started.
            onStartScene.OnCompleted();
        }

        public void ShowEffects()
        {
            // The coroutine runs on this manager, so it stops if the manager's GameObject is
            // deactivated or the manager is destroyed.
            StartCoroutine(beginnersChallengeController.ShowAchievementEffects());
        }
    }
}
