/*
 * Option menu scene. After the base initialization it starts BGM 1, sets up the OptionSceneManager
 * singleton and then starts it with this scene.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Option;

namespace Assets.Scripts.Application.Scene
{
    public class Option : Base<object>
    {
        public Option(State st = State.Next, string jump = default(string)) : base(st, jump)
        {
            SetSceneName("option");
        }

        public override IEnumerator Initialize(object arg)
        {
            yield return base.Initialize(arg);

            Singleton<Sound>.Instance.Play(new Sound.PlayInfoBgm(1), false);

            OptionSceneManager.Instance.InitializeScene();
            OptionSceneManager.Instance.StartScene(this);
        }

        public override bool IsDone()
        {
            // Completion depends only on the manager, so the scene stays unfinished until the
            // manager's IsDone becomes true.
            return OptionSceneManager.Instance.IsDone;
        }
    }
}
