/*
 * Runs the help menu as a scene. After base initialization it starts background music and hands
 * itself to HelpSceneManager, which then reports when the scene is done and is ended when the
 * scene is torn down.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Help;

namespace Assets.Scripts.Application.Scene
{
    public class HelpBase : Base<object>
    {
        /// <summary>ヘルプメニューのベースシーンです。</summary>
        public HelpBase(Base.State st = Base.State.Next, string jump = null)
            : base(st, jump)
        {
            SetSceneName("help");
        }

        public override IEnumerator Initialize(object arg)
        {
            // Base initialization finishes before the help manager receives this scene.
            yield return base.Initialize(arg);

            Singleton<Sound>.Instance.Play(new Sound.PlayInfoBgm(1));
            HelpSceneManager.Instance.StartScene(this);
        }

        public override IEnumerator Destroy()
        {
            // The help manager is ended first, and base.Destroy runs only after it completes.
            yield return HelpSceneManager.Instance.EndScene();
            
            yield return base.Destroy();
        }

        public override bool IsDone()
        {
            return HelpSceneManager.Instance.IsDone;
        }
    }

}
