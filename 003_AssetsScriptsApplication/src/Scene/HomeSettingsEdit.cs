/*
 * Runs the home settings edit scene. It polls every 0.1 seconds for the SceneTransition whose
 * SceneName is "homesettingsedit", then starts that object with this scene once base
 * initialization finishes. Completion and teardown are delegated to that object. Both check it for
 * null, so a Destroy that comes before it is found only runs the base cleanup.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Profile;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    public class HomeSettingsEdit : Base<object>
    {
        private ISceneTransition sceneTransition;

        public HomeSettingsEdit(Base.State state = Base.State.Next, string jump = null)
            : base(state, jump)
        {
            SetSceneName("homesettingsedit");
        }

        public override IEnumerator Initialize(object arg)
        {
            Singleton<Sound>.Instance.Play(new Sound.PlayInfoBgm(1));
            // Music starts before the search, so it plays while waiting. The loop has no time
            // limit and exits only once a matching object exists.
            do
            {
                sceneTransition = UnityEngine.Object.FindObjectsOfType<SceneTransition>()
                    .Cast<ISceneTransition>().FirstOrDefault(x => x.SceneName == "homesettingsedit");
                if (sceneTransition == null)
                    yield return new WaitForSeconds(0.1f);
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
            return sceneTransition != null && sceneTransition.IsDone;
        }
    }
}
