/*
 * Runs the "firstoshiselect" scene. Initialize stops the BGM and waits for pending HTTP requests.
 * It then checks every 0.1 s for a SceneTransition named "firstoshiselect", runs the base
 * initialize and starts that transition. Destroy ends the transition when one was found. IsDone is
 * false until the transition exists and reports that it is done.
 */
namespace Assets.Scripts.Application.Scene
{
    using System.Collections;
    using System.Linq;
    using Application.Menu.Profile;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.Menu.Home;
    using Assets.Scripts.Application.Service;
    using Dorvatro;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using Assets.Scripts.Application.EventEncore;
    using Assets.Scripts.Application.Menu.Common;
    using Assets.Scripts.Application.Tutorial;

    public class FirstOshiselect : Base<object>
    {
        ISceneTransition sceneTransition;

        public FirstOshiselect(State state = State.Next, string jump = null)
            : base(state, jump)
        {
            this.SetSceneName("firstoshiselect");
        }

        public override IEnumerator Initialize(object arg)
        {
            Singleton<Sound>.Instance.StopBgm();

            yield return this.StartCoroutine(this.SequenceComponent.WaitForHttpRequest());

            // 推し選択画面が存在するシーンを見つける
            do
            {
                // The loop has no limit. Initialize waits as long as it takes a matching
                // SceneTransition to appear.
                sceneTransition = Object.FindObjectsOfType<SceneTransition>().Cast<ISceneTransition>().FirstOrDefault(x => x.SceneName == "firstoshiselect");

                if (sceneTransition == null)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            } while (sceneTransition == null);

            yield return base.Initialize(arg);

            sceneTransition.StartScene(this);
        }

        /// <summary>
        /// シーンを破棄する
        /// </summary>
        public override IEnumerator Destroy()
        {
            // This guard covers a Destroy that comes before any transition was found.
            if (sceneTransition != null)
            {
                yield return sceneTransition.EndSceneAsync().StartAsCoroutine();
            }

            yield return base.Destroy();
        }

        public override bool IsDone()
        {
            return sceneTransition != null && sceneTransition.IsDone;
        }
    }
}
