/*
 * Runs the event top scene through EventSceneManager. Initialize loads EventTopData as an
 * observable, and OnLoadEvent starts the scene and show with it. Initialize waits until loading
 * completes or fails, then plays BGM 1. Destroy ends the manager's scene first, and IsDone reads
 * the manager's flag.
 */
namespace Assets.Scripts.Application.Scene
{
	using System.Collections;
	using Assets.Scripts.Application.Cri;
	using Assets.Scripts.Application.DesignPattern;
	using Assets.Scripts.Application.Menu.Event;
	using Assets.Scripts.Application.Menu.Event.Args;
	using Assets.Scripts.Application.Menu.Event.Model;
	using UniRx;
	using UnityEngine;

	/// <summary>
	/// イベントシーン
	/// </summary>
	public class EventTop : Base<EventArg>
	{
		public EventTop(State st = State.Next, string jump = null)
				: base(st, jump)
		{ }

        /// <summary>
        /// イベントデータを読み込み、シーンを開始する
        /// </summary>
        public override IEnumerator Initialize(EventArg arg)
        {
            yield return base.Initialize(arg);

            // Setting IsDone makes IsDone() report true at once, so the scene ends without loading
            // anything.
            if (arg == null)
			{
				Debug.LogError("arg is null");
				EventSceneManager.Instance.IsDone = true;
				yield break;
			}

            var wait = true;

            // AddTo ties the subscription to the manager's lifetime. An error sets IsDone and
            // clears wait, while normal completion only clears wait.
            Observable.FromCoroutine<EventTopData>((observer, token) => EventSceneManager.Instance.Load(observer, token, arg)).Subscribe(this.OnLoadEvent, err =>
            {
                Debug.LogWarning(err);
                EventSceneManager.Instance.IsDone = true;
                wait = false;
            }, () =>
            {
                wait = false;
            }).AddTo(EventSceneManager.Instance);

            // Checks wait each frame. BGM 1 plays after success and after an error.
            yield return new WaitWhile(() => wait);

            Singleton<Sound>.Instance.PlayBGM(1);
		}

		/// <summary>
		/// ロード完了時の処理
		/// </summary>
		/// <param name="data">Data.</param>
		protected virtual void OnLoadEvent(EventTopData data)
		{
			EventSceneManager.Instance.StartScene(this);
			EventSceneManager.Instance.StartShow(data);
		}

        /// <summary>
        /// Destroy this instance.
        /// </summary>
        public override IEnumerator Destroy()
		{
            yield return EventSceneManager.Instance.EndScene();
            yield return base.Destroy();
		}

        public override bool IsDone()
		{
			return EventSceneManager.Instance.IsDone;
		}
    }
}
