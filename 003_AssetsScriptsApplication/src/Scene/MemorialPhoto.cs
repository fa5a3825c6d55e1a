/*
 * Shows a memorial photo scene. After base initialization it plays music, creates a fresh
 * ManagerBase object named "MenuBase" to start the scene, and waits while MemorialPhotoManager
 * initializes with the photo from the argument. The scene is done when that manager reports IsEnd,
 * and teardown waits for its termination before the base cleanup.
 */
using System.Collections;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Scene;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    public class MemorialPhoto : Base<MemorialPhotoArg>
    {
        public MemorialPhoto(State st = State.Next, string jump = null)
            : base(st, jump)
        {
            SetSceneName("memorialphoto");
        }

        public override IEnumerator Initialize(MemorialPhotoArg arg)
        {
            yield return base.Initialize(arg);
            Singleton<Sound>.Instance.Play(new Sound.PlayInfoBgm(1));
            var man = new GameObject {name = "MenuBase"}.AddComponent<ManagerBase>();
            man.StartScene(this);

            // arg must not be null here, since its memorialPhoto field is read.
            yield return Singleton<MemorialPhotoManager>.Instance.OnInitialize(arg.memorialPhoto);
        }

        public override IEnumerator Destroy()
        {
            yield return Singleton<MemorialPhotoManager>.Instance.OnTerminate();
            yield return base.Destroy();
        }

        public override bool IsDone()
        {
            return Singleton<MemorialPhotoManager>.Instance.IsEnd;
        }
    }
}
