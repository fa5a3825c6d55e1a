/*
 * Runs the beginners' challenge scene. Initialize returns right after the base setup and starts a
 * separate coroutine, which fetches the beginner challenge list before starting the scene manager.
 * IsDone defers to that manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Assets.Scripts.Application.Menu.BeginnersChallenge;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Scene
{
    public class BeginnersChallenge : Base<object>
    {
        public BeginnersChallenge(State st = State.Next, string jump = null) : base(st, jump)
        {
            SetSceneName("beginnerschallenge");
        }

        protected override void InitializeImmediately(object arg)
        {
            // ShowEffects is passed as the second Subscribe handler, so it runs when the delayed
            // start stream terminates rather than for each item; AddTo ends the subscription
            // together with the manager.
            BeginnersChallengeSceneManager.Instance.OnStartSceneAsObservable().DelayFrame(1).Subscribe(_ => { }, BeginnersChallengeSceneManager.Instance.ShowEffects).AddTo(BeginnersChallengeSceneManager.Instance);
        }

        public override IEnumerator Initialize(object arg)
        {
            yield return base.Initialize(arg);
            StartCoroutine(StartScene());
        }

        private IEnumerator StartScene()
        {
            yield return ChallengeService.RequestGetList(ChallengeService.Category.Beginner);

            BeginnersChallengeSceneManager.Instance.StartScene(this);
        }

        public override bool IsDone()
        {
            return BeginnersChallengeSceneManager.Instance.IsDone;
        }
    }
}
