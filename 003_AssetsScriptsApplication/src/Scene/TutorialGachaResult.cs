/*
 * Runs the gacha result screen as a tutorial. Initialize prepares the tutorial manager before the
 * normal result setup and then starts a sequence. OnEndEffect completes the endEffect subject, and
 * that completion lets the sequence move past the result effect.
 */
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using static Assets.Scripts.Application.Tutorial.Mask;
using static Assets.Scripts.Application.Tutorial.Navigator;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.GachaResult;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
	public class TutorialGachaResult : GachaResult
	{
		/// <summary>
		/// Only ever completed, never given values, by OnEndEffect. The sequence waits on it
		/// through FromObservable.
		/// </summary>
		private Subject<Unit> endEffect = new Subject<Unit>();

		public TutorialGachaResult(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
		{
			this.SetSceneName("gacharesult");
		}

		public override IEnumerator Initialize(global::Assets.Scripts.Application.Menu.Gacha.Args.GachaResult arg)
		{
			TutorialManager.Create();
			TutorialManager.Instance.DisalbeUnlockStoriesDialog = true;
			yield return TutorialManager.Instance.LoadChibiChara();
			yield return base.Initialize(arg);
			StartCoroutine(TutorialManager.Instance.PlaySequence(this.CreateSequence(), null, true));
			yield break;
		}

		public override void OnEndEffect()
		{
			this.endEffect.OnCompleted();
		}

		private TutorialSequence CreateSequence()
		{
			Quanonia.Tutorial tutorialByTitle = MasterUtil.GetTutorialByTitle(MasterUtil.TutorialTitle.GachaTop);
			Voice voice = Voice.Create(Voice.GachaResult);
			// Inner steps run first. The sequence hides the background, waits for endEffect to
			// complete, then shows the background and fades it in over 2. It shows labels _01 and
			// _02 and sets the scene interrupt using the GachaTop tutorial record fetched above.
			// Finally it waits for button input in a circle at (-86,-45) sized 160.
			return TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FromAction(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.ActiveBG(TutorialSequenceEx.FromObservable<Unit>(TutorialSequenceEx.ActiveBG(new TutorialSequence(), false, 0f, 0f), this.endEffect), true, 0f, 0f), 2f, 0f), PresetPosition.Middle, "Tutorial/LabelGachaResult_{0:D2}", 1, 2, voice, true, true), TutorialManager.SceneInterruptAction(GachaResultSceneManager.Instance, tutorialByTitle)), new Mask.Option(Shape.Circle, new Vector2(-86f, -45f), new Vector2(160f, 160f), TextAnchor.LowerCenter), TextAnchor.UpperCenter, default(TriggerOption)), 0f, 0f);
		}
	}
}
