/*
 * Runs the "eventinfo" scene through the EventInfoSceneManager singleton. Initialize loads the
 * feature, then starts the manager's scene and show. Destroy ends the manager's scene before the
 * base teardown runs. IsDone reports the manager's flag.
 */
namespace Assets.Scripts.Application.Scene
{
    using System.Collections;
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Menu.EventInfo;
    using Assets.Scripts.Application.Menu.EventInfo.Args;

    /// <summary>
    /// イベント概要のシーン
    /// </summary>
    public class EventInfo : Base<EventInfoArg>
    {
        public EventInfo(State st = State.Next, string jump = null)
            : base(st, jump)
        {
            this.SetSceneName("eventinfo");
        }

        /// <summary>
        /// 帰ってくる時があるため、音のロードまで行わない
        /// </summary>
        public override IEnumerator Initialize(EventInfoArg arg)
        {
            yield return base.Initialize(arg);
            // Waits for arg.feature to finish loading, so StartScene and StartShow run only after
            // the data is in place.
            yield return EventInfoSceneManager.Instance.Load(arg.feature);

            EventInfoSceneManager.Instance.StartScene(this);
            EventInfoSceneManager.Instance.StartShow(arg);
        }

        public override IEnumerator Destroy()
        {
            yield return EventInfoSceneManager.Instance.EndScene();
            yield return base.Destroy();
        }

        public override bool IsDone()
        {
            return EventInfoSceneManager.Instance.IsDone;
        }
    }
}
