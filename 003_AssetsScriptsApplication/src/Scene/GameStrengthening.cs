/*
 * Drives the strengthening scene through its manager singleton: base initialization runs first,
 * then the manager loads with the scene model, and only after loading does the scene start;
 * completion is the manager's flag, and teardown ends the manager's scene before the base cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Strengthening;

namespace Assets.Scripts.Application.Scene
{
	public class GameStrengthening : Base<StrengtheningSceneModel>
	{
		const string MenuLabelName = "Label_GameStrengthening";

		public GameStrengthening(State st = State.Next, string jump = null)
			: base(st, jump)
		{
			SetSceneName("strengthening");
		}

		public override IEnumerator Initialize(StrengtheningSceneModel arg)
		{
			yield return base.Initialize(arg);
			yield return StrengtheningSceneManager.Instance.Loading(arg);
			StrengtheningSceneManager.Instance.StartScene(this);
		}

		public override bool IsDone()
		{
			return StrengtheningSceneManager.Instance.IsDone;
		}

		/**
		* 画面終了処理.
		*/
		public override IEnumerator Destroy()
		{
			yield return StrengtheningSceneManager.Instance.EndScene();
			yield return base.Destroy();
		}
	}
}
