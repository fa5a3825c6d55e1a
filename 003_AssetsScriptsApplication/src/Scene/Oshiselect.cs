/*
 * Runs the oshiselect scene through its SceneTransition object. It checks every 0.1 seconds until
 * an object with SceneName oshiselect exists, then starts that object after base initialization.
 * Teardown and completion are handed to the same object.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.Menu.Profile;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    public class Oshiselect : Scene.Base<object>
    {
        private ISceneTransition sceneTransition;

        public Oshiselect(State state = State.Next, string jump = null)
            : base(state, jump)
        {
            SetSceneName("oshiselect");
        }

        public override IEnumerator Initialize(object arg)
        {
            do
            {
                sceneTransition =
                    Object.FindObjectsOfType<SceneTransition>()
                    .OfType<ISceneTransition>()
                    .FirstOrDefault(x => x.SceneName == "oshiselect");
                // Initialize does not go on until the object appears, and there is no time limit.
                if (sceneTransition == null)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            } while (sceneTransition == null);

            yield return base.Initialize(arg);
            sceneTransition.StartScene(this);
        }

        public override IEnumerator Destroy()
        {
            if (sceneTransition != null)
            {
                yield return sceneTransition.EndSceneAsync().StartAsCoroutine();
            }
            yield return base.Destroy();
        }

        public override bool IsDone()
        {
            // False until the transition object has been found and reports done.
            return sceneTransition != null && sceneTransition.IsDone;
        }
    }
}
