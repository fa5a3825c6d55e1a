/*
 * Runs the home screen as the second home tutorial, with no navigator text or voice. Initialize
 * trims the home screen and starts the sequence without waiting for HTTP requests or loading the
 * chibi character. The sequence's completion callback sets isDone, which IsDone reports, holding
 * the scene until then.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using static Assets.Scripts.Application.Tutorial.Mask;
using static Assets.Scripts.Application.Tutorial.Navigator;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JsonFx;

namespace Assets.Scripts.Application.Scene
{
	public class TutorialHome02 : GameHome
	{
		private bool isDone;

		public TutorialHome02(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
		{
		}

		public override IEnumerator Initialize(object arg)
		{
			HomeSceneManager.Instance.DisableTodayWord();
			HomeSceneManager.Instance.SetBannerFilter();
			TutorialManager.Create();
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
			Quanonia.Tutorial tutorialByTitle = MasterUtil.GetTutorialByTitle(MasterUtil.TutorialTitle.Home02);
			// Uses the same input target and final done request as TutorialHome01. The sequence
			// fades in, sets the scene interrupt, waits for input in the circle at (-37,-340)
			// sized 285, hides everything, then reports the Home02 step done.
			return TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FromAction(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1f, 0f), TutorialManager.SceneInterruptAction(HomeSceneManager.Instance, tutorialByTitle)), new Mask.Option(Shape.Circle, new Vector2(-37f, -340f), new Vector2(285f, 285f), TextAnchor.MiddleRight), TextAnchor.LowerCenter, new TriggerOption(new Vector2(-83f, -83f), 45f)), 0f, 0f), TutorialService.RequestDone(tutorialByTitle.step), 0f, 0f);
		}
	}
}
