/*
 * Runs the live lesson top screen as a tutorial. Initialize prepares the tutorial manager and runs
 * the normal setup. It then quiets the screen by disabling the main story button's timer effect,
 * hiding the latest main story button and turning off new marks in chapter select, before starting
 * one long sequence. That sequence walks through highlighted areas with NaviFunc, waits for inputs
 * on three targets and an event trigger, and then interrupts to the next scene.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using static Assets.Scripts.Application.Tutorial.Mask;
using static Assets.Scripts.Application.Tutorial.Navigator;
using Pointer = Assets.Scripts.Application.Tutorial.Pointer;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
	public class TutorialLivelesson01 : GameLiveLesson
	{
		public TutorialLivelesson01(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
		{
		}

		public override IEnumerator Initialize(LiveLessonSceneModel arg)
		{
			TutorialManager.Create();
			TutorialManager.Instance.DisalbeUnlockStoriesDialog = true;
			yield return TutorialManager.Instance.LoadChibiChara();
			yield return base.Initialize(arg);
			// These changes come after base.Initialize and before the sequence starts, so the
			// tutorial plays over the trimmed screen.
			LiveLessonSceneManager.Instance.Controller.TopPageController.MainStoryButton.Button.GetComponent<Effect.Timer>().enabled = false;
			LiveLessonSceneManager.Instance.Controller.TopPageController.LatestMainStoryButton.gameObject.SetActive(false);
			LiveLessonSceneManager.Instance.Controller.ChapterSelectPageController.DisableNew = true;
			StartCoroutine(TutorialManager.Instance.PlaySequence(this.CreateSequence(), null, true));
			yield break;
		}

		private TutorialSequence CreateSequence()
		{
			Quanonia.Tutorial tutorialByTitle = MasterUtil.GetTutorialByTitle(MasterUtil.TutorialTitle.LiveLesson01);
			Voice voice = Voice.Create(Voice.LiveLesson01);
			// Inner calls run first. Label _01 shows at the bottom and waits for a click. NaviFunc
			// steps highlight _02 to _05, with the navigator re-shown at the top after _02, and
			// _06 waits for a click. Button input is then awaited at (0,-227) sized 695 by 290,
			// the area _02 highlighted, and at (0,345). Labels _07 and _08 play before a
			// TriggerEvent on the circle at (230,-335) with a pointer. The scene interrupt is set
			// and input at (142,-453) ends it. Voice ids are taken left to right during
			// evaluation, so they pair with _01 to _06 in order.
			return TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FromAction(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerEvent>(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.StopVoice(TutorialSequenceEx.BGClickWait(TutorialSequenceEx.UpdateNavigator(TutorialSequenceEx.AddFunc(TutorialSequenceEx.AddFunc(TutorialSequenceEx.AddFunc(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.AddFunc(TutorialSequenceEx.StopVoice(TutorialSequenceEx.BGClickWait(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1f, 0f), true, PresetPosition.Bottom, "Tutorial/LabelLiveLesson01_01", voice.NextVoiceId(), new object[0]), 0f, 0f)), NaviFunc(new Vector2(0f, -227f), new Vector2(695f, 290f), "Tutorial/LabelLiveLesson01_02", voice.NextVoiceId())), false, PresetPosition.Keep, null, -1, new object[0]), true, PresetPosition.Top, null, -1, new object[0]), NaviFunc(new Vector2(-180f, -538f), new Vector2(330f, 260f), "Tutorial/LabelLiveLesson01_03", voice.NextVoiceId())), NaviFunc(new Vector2(180f, -538f), new Vector2(330f, 260f), "Tutorial/LabelLiveLesson01_04", voice.NextVoiceId())), NaviFunc(new Vector2(0f, -875f), new Vector2(695f, 248f), "Tutorial/LabelLiveLesson01_05", voice.NextVoiceId())), "Tutorial/LabelLiveLesson01_06", voice.NextVoiceId(), new object[0]), 0f, 0f)), false, PresetPosition.Keep, null, -1, new object[0]), new Mask.Option(new Vector2(0f, -227f), new Vector2(695f, 290f), TextAnchor.UpperCenter), TextAnchor.LowerCenter, default(TriggerOption)), 0f, 0f), 1f, 0f), new Mask.Option(new Vector2(0f, 345f), new Vector2(635f, 140f), TextAnchor.MiddleCenter), TextAnchor.LowerCenter, default(TriggerOption)), 0f, 0f), 1f, 0f), PresetPosition.Middle, "Tutorial/LabelLiveLesson01_{0:D2}", 7, 8, voice, true, true), new Mask.Option(Shape.Circle, new Vector2(230f, -335f), new Vector2(210f, 390f), TextAnchor.MiddleCenter), new Pointer.Option(TextAnchor.LowerCenter, new Vector2(0f, 40f)), default(TriggerOption)), 0f, 0f), 0.8f, 0f), TutorialManager.SceneInterruptAction(LiveLessonSceneManager.Instance, tutorialByTitle)), new Mask.Option(new Vector2(142f, -453f), new Vector2(300f, 115f), TextAnchor.MiddleCenter), TextAnchor.LowerCenter, default(TriggerOption)), 0f, 0f);
		}

		/// <summary>
		/// Builds one highlight step: clear the text, show a mask at pos/size with term and voice,
		/// wait for a background click, stop the voice, then clear the mask with Mask.Option.zero.
		/// </summary>
		private Func<TutorialSequence, TutorialSequence> NaviFunc(Vector2 pos, Vector2 size, string term, int voice)
		{
			// Returned as a sequence-to-sequence function so AddFunc can splice these steps in
			// wherever it is applied in the chain.
			return delegate(TutorialSequence sequence)
			{
				// The navigator text is emptied before the mask fades in over 0.8. The mask is
				// cleared with no fade at the end.
				return TutorialSequenceEx.SetMask(TutorialSequenceEx.StopVoice(TutorialSequenceEx.BGClickWait(TutorialSequenceEx.UpdateNavigator(TutorialSequenceEx.SetMask(TutorialSequenceEx.UpdateNavigator(sequence, null, -1, new object[0]), true, new Mask.Option(pos, size, TextAnchor.UpperCenter), 0f, 0.8f), term, voice, new object[0]), 0f, 0f)), false, Mask.Option.zero, 0f, 0f);
			};
		}
	}
}
