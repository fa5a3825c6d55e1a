/*
 * Runs the home screen as the first home tutorial and holds the scene until the tutorial ends.
 * Initialize waits for pending HTTP requests, trims the home screen, loads the chibi character and
 * starts the sequence. The sequence's completion callback sets isDone, which IsDone reports.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using static Assets.Scripts.Application.Tutorial.Mask;
using static Assets.Scripts.Application.Tutorial.Navigator;
using JsonFx;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
	public class TutorialHome01 : GameHome
	{
		private bool isDone;

		public TutorialHome01(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
		{
		}

		public override IEnumerator Initialize(object arg)
		{
			yield return StartCoroutine(SequenceComponent.WaitForHttpRequest());
			HomeSceneManager.Instance.DisableTodayWord();
			HomeSceneManager.Instance.SetBannerFilter();
			TutorialManager.Create();
			yield return TutorialManager.Instance.LoadChibiChara();
			yield return base.Initialize(arg);
			StartCoroutine(TutorialManager.Instance.PlaySequence(this.CreateSequence(), delegate
			{
				isDone = true;
			}, true));
			yield break;
		}

		public override bool IsDone()
		{
			return isDone;
		}

		private TutorialSequence CreateSequence()
		{
			Quanonia.Tutorial tutorialByTitle = MasterUtil.GetTutorialByTitle(MasterUtil.TutorialTitle.Home01);
			Voice voice = Voice.Create(Voice.Home01);
			// Inner steps run first. The sequence fades in, shows labels _01 through _06, sets the
			// scene interrupt and waits for input in the circle at (-37,-340) sized 285. It then
			// hides everything and only after that runs the done request for this tutorial's step,
			// so the step is reported only after the input.
			return TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FromAction(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1f, 0f), PresetPosition.Middle, "Tutorial/LabelHome01_{0:D2}", 1, 6, voice, true, true), TutorialManager.SceneInterruptAction(HomeSceneManager.Instance, tutorialByTitle)), new Mask.Option(Shape.Circle, new Vector2(-37f, -340f), new Vector2(285f, 285f), TextAnchor.MiddleRight), TextAnchor.LowerCenter, new TriggerOption(new Vector2(-83f, -83f), 45f)), 0f, 0f), TutorialService.RequestDone(tutorialByTitle.step), 0f, 0f);
		}
	}
}
