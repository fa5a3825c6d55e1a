/*
 * Sets up the gacha result screen and hands its work to the GachaResultSceneManager singleton.
 * Initialize first runs the base setup, then stops the BGM, then registers this scene with the
 * manager and starts the result display with the argument. Destroy ends the manager's scene before
 * the base teardown runs, and IsDone reports whatever the manager reports.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.GachaResult;
using System.Collections;
using UnityEngine;
using GachaResultArgument = Assets.Scripts.Application.Menu.Gacha.Args.GachaResult;

namespace Assets.Scripts.Application.Scene
{
	/// <summary>
	/// <para>ガチャ結果画面(gacharesult).</para>
	/// </summary>
	public class GachaResult : Base<GachaResultArgument>
	{
		public GachaResult(State st = State.Next, string jump = null) : base(st, jump)
		{
			SetSceneName("gacharesult");
		}
		public override IEnumerator Initialize(GachaResultArgument arg)
		{
			yield return base.Initialize(arg);
			var sound = Singleton<Cri.Sound>.Instance;
			sound.StopBgm(false);
			// シーンの開始
			var mgr = GachaResultSceneManager.Instance;
			mgr.StartScene(this);
			mgr.StartGachaResult(arg);
		}
		public override IEnumerator Destroy()
		{
			// シーンの終了
			yield return GachaResultSceneManager.Instance.EndScene();
			// The base teardown runs only after the manager's EndScene coroutine has finished.
			yield return base.Destroy();
		}
		public override bool IsDone()
		{
			return GachaResultSceneManager.Instance.IsDone;
		}
		/// <summary>
		/// ガチャ演出終了時の処理
		/// </summary>
		public virtual void OnEndEffect()
		{
		}
	}
}
