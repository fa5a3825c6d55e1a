/*
 * Runs the gacha top screen as a tutorial. Initialize creates the tutorial manager and loads its
 * chibi character before the normal gacha setup. It then starts a scripted sequence that talks the
 * player through the screen, waits for two highlighted button inputs, and rewrites the next
 * scene's name to a tutorial one. Only in-session gachas of type 0 are listed.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using static Assets.Scripts.Application.Tutorial.Mask;
using static Assets.Scripts.Application.Tutorial.Navigator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
	public class TutorialGacha : Gacha
	{
		public TutorialGacha(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
		{
		}

		public override IEnumerator Initialize(GachaTop arg)
		{
			TutorialManager.Create();
			TutorialManager.Instance.DisalbeUnlockStoriesDialog = true;
			yield return TutorialManager.Instance.LoadChibiChara();
			yield return base.Initialize(arg);
			StartCoroutine(TutorialManager.Instance.PlaySequence(this.CreateSequence(), null, true));
			yield break;
		}

		protected override IEnumerable<Quanonia.Gacha> GetCurrentGachaList(DateTime now)
		{
			// Filters the master list to gachas that are in session at now and whose type is 0.
			return from m in MasterUtil.GetGachaList()
			where global::Assets.Scripts.Application.Menu.Gacha.Model.Gacha.IsInSession(now, m) && m.type == 0L
			select m;
		}

		private TutorialSequence CreateSequence()
		{
			Voice voice = Voice.Create(Voice.Gacha);
			// Steps run from the innermost call outward. The sequence fades in and shows labels
			// _01 and _02 ({0:D2} over 1 to 2). It shows _03 with the next voice, waits for a
			// click, stops the voice and hides the navigator. It then waits for button input in
			// the area at (-4,-445) sized 220 by 150, fades in, sets the scene interrupt and waits
			// for input at (139,-140).
			return TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FromAction(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.StopVoice(TutorialSequenceEx.BGClickWait(TutorialSequenceEx.UpdateNavigator(TutorialSequenceEx.SetNavigatorAnime(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1f, 0f), PresetPosition.Middle, "Tutorial/LabelGachaTop_{0:D2}", 1, 2, voice, true, false), "Talk02"), "Tutorial/LabelGachaTop_03", voice.NextVoiceId(), new object[0]), 0f, 0f)), false, PresetPosition.Keep, null, -1, new object[0]), new Mask.Option(new Vector2(-4f, -445f), new Vector2(220f, 150f), TextAnchor.MiddleCenter), TextAnchor.LowerCenter, default(TriggerOption)), 0f, 0f), 0.8f, 0f), delegate
			{
				// Prefixes the next scene's name, so "gacharesult" becomes "tutorialgacharesult".
				GachaSceneManager.Instance.SetInterruptNextScene((string name) => string.Format("tutorial{0}", name));
			}), new Mask.Option(new Vector2(139f, -140f), new Vector2(240f, 85f), TextAnchor.MiddleCenter), TextAnchor.LowerCenter, new TriggerOption(new Vector2(-30f, -20f), 0f)), 0f, 0f);
		}
	}
}
