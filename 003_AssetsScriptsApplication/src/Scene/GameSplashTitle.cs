/*
 * Plays an in-game splash before the title scene: splash mode is enabled, the base title
 * initialization is launched with its splash flag set, and the title manager runs SplashFunc on
 * its logo; setup finishes only after that splash completes. The splash fades the logo in, holds
 * one second, fades it out, holds one second on black, then fades the background away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Jam;
using Assets.Scripts.Profiles;
using Assets.Scripts.Application.Title;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Scene
{
	public class GameSplashTitle : GameTitle
	{
		public GameSplashTitle(Base.State st = Base.State.Next, string jump=null)
			:base(st, jump)
		{
			SetSceneName("gametitle");
		}

		protected override IEnumerator InitializeCoroutine(ITimeLogger timeLogger, bool isGameSplash = false)
		{
			GameTitleManager.GetInstance().SetSplashEnable();

			// Not yielded, so base initialization runs alongside the splash instead of before it.
			this.StartCoroutine(base.InitializeCoroutine(timeLogger, true));

			yield return GameTitleManager.GetInstance().InGameSplash(SplashFunc);

			InitializeAfterInGameSplash();
		}
		IEnumerator SplashFunc(GameTitleManager.SplashLogo splash)
		{
			yield return SplashFadeIn(0.7f, splash.logo);	//ロゴ表示
			yield return new WaitForSeconds(1f);					//ロゴ表示
			yield return SplashFadeOut(0.7f, splash.logo);  //ロゴを消す
			yield return new WaitForSeconds(1f);                    //黒背景表示
			yield return SplashFadeOut(0.7f, splash.bg);   //背景を消す
		}
		
		IEnumerator SplashFadeIn(float time, Image image)
		{
			Color c = image.color;
			c.a = 0f;

			image.color = c;

			foreach(var v in MathUtil.Loop01(time, (val)=> { c.a = val; image.color = c; }))
			{
				yield return 0;
			}
		}

		IEnumerator SplashFadeOut(float time, Image image)
		{
			Color c = image.color;
			c.a = 1;

			image.color = c;

			foreach (var v in MathUtil.Loop(time, (val) => { c.a = 1f-val; image.color = c; }))
			{
				yield return 0;
			}
		}
	}
}
