/*
 * Abstract base for the game member scene. It plays background music and starts MemberSceneManager
 * with this scene and the incoming MemberSceneModel, then reports done and ends through that same
 * manager.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Member;

namespace Assets.Scripts.Application.Scene
{
    public abstract class MemberBase : Base<MemberSceneModel>
    {
        private const string MenuLabelName = "Label_GameMember";

        protected MemberBase(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
        {
            SetSceneName("gamemember");
        }

        /// <summary>
        /// Base setup runs first. StartScene is called before StartMember, so the manager has its
        /// scene before it receives the model.
        /// </summary>
        protected override void InitializeImmediately(MemberSceneModel arg)
        {
            base.InitializeImmediately(arg);

            Singleton<Sound>.Instance.Play(new Sound.PlayInfoBgm(58));
            MemberSceneManager.Instance.StartScene(this);
            MemberSceneManager.Instance.StartMember(arg);
        }

        public override bool IsDone()
        {
            return MemberSceneManager.Instance.IsDone;
        }

        public override IEnumerator Destroy()
        {
            yield return MemberSceneManager.Instance.EndScene();

            yield return base.Destroy();
        }
    }
}
