/*
 * Runs the notification scene. It checks the notify flags, starts the BGM and waits for HTTP
 * traffic when the flags call for it. It then hands itself and the flags to NotifySceneManager,
 * which drives the scene and reports completion. Initialize is timed with ProfileService, and the
 * log of a slow run is sent.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Notify;
using Assets.Scripts.Application.Menu.Notify.Args;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Profiles;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    public class Notify : Scene.Base<NotifyFlag>
    {
        public Notify(State st = State.Next, string jump = null)
            : base(st, jump)
        {
            SetSceneName("notify");
        }

        public override IEnumerator Initialize(NotifyFlag arg)
        {
            var logger = ProfileService.StartLogging(ProfileService.Subjects.Others, typeof(Notify).Name + ".Initialize");

            yield return logger.TraceCoroutine("base.Initialize", () => base.Initialize(arg));

            // With no flags there is nothing to show; marking the manager done lets IsDone end the
            // scene at once.
            if (null == arg || !arg.Any())
            {
                Debug.LogError("notiofy arg is null or empty");
                NotifySceneManager.Instance.IsDone = true;
                yield break;
            }

            logger.Trace("Sound.Instance.Play", () => Sound.Instance.Play(new Sound.PlayInfoBgm(56), false));

            // The HTTP wait runs only when arg.Any(5) holds, and it runs through StartCoroutine so
            // it is recorded with the scene's other coroutines.
            if (arg.Any(5))
            {
                yield return
                    StartCoroutine(
                        logger.TraceCoroutine(string.Format("Notify.WaitForHttpRequest flag={0}", arg.flag), Assets.Scripts.Application.Sequence.Instance.WaitForHttpRequest));
            }

            logger.Trace("NotifySceneManager.Instance.StartScene", () => NotifySceneManager.Instance.StartScene(this));
            logger.Trace("NotifySceneManager.Instance.StartNotify", () => NotifySceneManager.Instance.StartNotify(arg));

            var summary = ProfileService.EndLogging(logger);
            // An initialization taking 500 ms or more sends the last log; the subscription is tied
            // to NotifySceneManager.
            if (summary.TotalTime >= System.TimeSpan.FromMilliseconds(500))
            {
                ProfileService.SendLastLogAsync(ProfileService.Subjects.Others)
                              .Subscribe()
                              .AddTo(NotifySceneManager.Instance);
            }
        }

        public override IEnumerator Destroy()
        {
            // The manager ends the scene before the base teardown runs.
            yield return NotifySceneManager.Instance.EndScene();
            yield return base.Destroy();
        }

        public override bool IsDone()
        {
            return NotifySceneManager.Instance.IsDone;
        }
    }
}
