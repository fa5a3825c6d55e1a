/*
 * Extension methods that build a TutorialSequence step by step. Each method appends a factory that
 * takes the TutorialManager and returns a coroutine, or chains other such methods, so nothing runs
 * until the sequence is played. Most steps drive shared manager state: the background button, the
 * navigator, the mask, the pointer and the arrows. Each step switches that state on, waits for a
 * click, trigger or animation, and switches it off again. TutorialSequenceParser turns table rows
 * into the same navigator and click-wait steps.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Tutorial.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Tutorial
{
	public static class TutorialSequenceEx
	{
		public static TutorialSequence Close(this TutorialSequence source)
		{
			// Close is called on TutorialManager itself, not on the manager passed in, so the
			// lambda ignores its argument.
			return source.Add((TutorialManager _) => _FromAction(TutorialManager.Close));
		}

		public static TutorialSequence HideAll(this TutorialSequence source, float preWait = 0f, float postWait = 0f)
		{
			return source.Add((TutorialManager mng) => _FromAction(mng.HideAll), preWait, postWait);
		}

		public static TutorialSequence ActiveBG(this TutorialSequence source, bool active, float preWait = 0f, float postWait = 0f)
		{
			return source.Add((TutorialManager mng) => _FromAction(() => mng.ActiveBG(active)), preWait, postWait);
		}

		/// <summary>
		/// Unlike the other steps, preWait defaults to 1 second here.
		/// </summary>
		public static TutorialSequence FadeInBG(this TutorialSequence source, float preWait = 1f, float postWait = 0f)
		{
			return source.Add((TutorialManager mng) => mng.FadeInBG(), preWait, postWait);
		}

		public static TutorialSequence FadeOutBG(this TutorialSequence source, float preWait = 0f, float postWait = 0f)
		{
			return source.Add((TutorialManager mng) => mng.FadeOutBG(), preWait, postWait);
		}

		public static TutorialSequence BGClickWait(this TutorialSequence source, float preWait = 0f, float postWait = 0f)
		{
			return source.Add(_BGClickWait, preWait, postWait);
		}
		/// <summary>
		/// The background button is enabled only while waiting. The sound effect plays after the
		/// first click and before the button is turned off again.
		/// </summary>
		private static IEnumerator _BGClickWait(TutorialManager mng)
		{
			mng.ActiveBGButton(true);
			yield return mng.OnBGClickAsObservable().First().ToYieldInstruction<Unit>();
			Singleton<Sound>.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
			mng.ActiveBGButton(false);
		}

		/// <summary>
		/// Appends one message per index from start to end inclusive, each followed by a click
		/// wait. For example, format "T{0}" with start 1 and end 3 gives T1, T2 and T3, with voices
		/// voice.GetVoiceId(0) to GetVoiceId(2). If autoIn is set, the first message also brings
		/// the navigator in. If autoOut is set, the navigator leaves at the end.
		/// </summary>
		public static TutorialSequence NavigatorLoop(this TutorialSequence source, Navigator.PresetPosition preset, string format, int start, int end, Voice voice = null, bool autoIn = true, bool autoOut = true)
		{
			for (var i = start; i <= end; i++)
			{
				var message = string.Format(format, i);
				// Voice indices are zero-based, while the loop counter follows the message
				// numbering. -1 means that no voice plays.
				var voiceId = voice != null ? voice.GetVoiceId(i - 1) : -1;

				source = autoIn && i == start
					? source.ActiveNavigator(true, preset, string.Format(format, start), voiceId)
					: source.UpdateNavigator(message, voiceId);
				source = source.BGClickWait();
				// StopVoice is appended only when a voice was requested, so a voice that is still
				// playing is cut off after the click.
				if (voiceId >= 0)
					source = source.StopVoice();
			}
			return autoOut ? source.ActiveNavigator(false) : source;
		}

		/// <summary>
		/// Every call also appends UpdateNavigator. With a null term, that step only hides the
		/// message balloon.
		/// </summary>
		public static TutorialSequence ActiveNavigator(this TutorialSequence source, bool active, Navigator.PresetPosition preset = Navigator.PresetPosition.Keep, string term = null, int voice = -1, params object[] args)
		{
			return source.Add(mng => active ? _InNavigator(mng, preset) : _OutNavigator(mng)).UpdateNavigator(term, voice, args);
		}
		private static IEnumerator _InNavigator(TutorialManager mng, Navigator.PresetPosition preset)
		{
			mng.Navigator.SetNavigatorPos(preset);
			mng.ActiveNavigator(true);
			yield return mng.Navigator.InChibiCharaRoutine();
		}
		/// <summary>
		/// The character's out animation finishes before the navigator is deactivated, so the
		/// animation stays visible while it plays.
		/// </summary>
		private static IEnumerator _OutNavigator(TutorialManager mng)
		{
			yield return mng.Navigator.OutChibiCharaRoutine();
			mng.ActiveNavigator(false);
		}

		public static TutorialSequence UpdateNavigator(this TutorialSequence source, string term = null, int voice = -1, params object[] args)
		{
			return source.Add(mng => _UpdateNavigator(mng, false, term, voice, args));
		}
		public static TutorialSequence UpdateNavigatorRaw(this TutorialSequence source, string message)
		{
			return source.Add(mng => _UpdateNavigator(mng, true, message));
		}
		/// <summary>
		/// The balloon is always hidden first. With an empty message, that is all this step does.
		/// </summary>
		private static IEnumerator _UpdateNavigator(TutorialManager mng, bool raw, string message = null, int voice = -1, params object[] args)
		{
			mng.Navigator.ActiveMessageBalloon(false);
			if (!string.IsNullOrEmpty(message))
			{
				mng.Navigator.ActiveMessageBalloon(true);
				mng.ActiveBGButton(true);

				// bg completes on the first background click and is handed to the navigator's
				// message routine for the duration of that routine.
				var bg = new Subject<Unit>();
				// The subscription is disposed once the message routine ends, whether or not a
				// click came.
				var dispose = mng.OnBGClickAsObservable().First().Subscribe(_ => bg.OnCompleted());

				if (voice >= 0)
					Singleton<Sound>.Instance.PlayVoice(voice);

				if (raw)
					yield return mng.Navigator.UpdateMessage(bg, message);
				else
				{
					// params turns an omitted argument into an empty array, not null. This means
					// UpdateMessageWithTerm runs only when null is passed explicitly.
					var e = args == null
						? mng.Navigator.UpdateMessageWithTerm(bg, message)
						: mng.Navigator.UpdateMessageWithTermFormat(bg, message, args);
					yield return e;
				}
				dispose.Dispose();

				mng.ActiveBGButton(false);
			}
		}

		public static TutorialSequence StopVoice(this TutorialSequence source)
		{
			return source.FromAction(() => Singleton<Sound>.Instance.StopVoice());
		}

		public static TutorialSequence SetNavigatorAnime(this TutorialSequence source, string name)
		{
			return source.Add(mng => _FromAction(() => mng.Navigator.SetChibiCharaAnime(name)));
		}

		public static TutorialSequence SetInputAndWaitWithRectTransform<T>(this TutorialSequence source, RectTransform transform, TextAnchor pointerAnc) where T : TriggerBase
		{
			return source.Add(mng => _SetInputAndWaitWithRectTransform<T>(mng, transform, pointerAnc));
		}
		public static TutorialSequence SetInputAndWaitWithManual<T>(this TutorialSequence source, Mask.Option maskOpt, TextAnchor pointerAnc = TextAnchor.MiddleCenter, TriggerOption triggerOpt = default(TriggerOption)) where T : TriggerBase
		{
			return source.Add(mng => _SetInputAndWaitWithManual<T>(mng, maskOpt, new Pointer.Option(pointerAnc), triggerOpt));
		}
		public static TutorialSequence SetInputAndWaitWithManual<T>(this TutorialSequence source, Mask.Option maskOpt, Pointer.Option pointerOpt, TriggerOption triggerOpt = default(TriggerOption)) where T : TriggerBase
		{
			return source.Add(mng => _SetInputAndWaitWithManual<T>(mng, maskOpt, pointerOpt, triggerOpt));
		}
		private static IEnumerator _SetInputAndWaitWithRectTransform<T>(TutorialManager mng, RectTransform transform, TextAnchor pointerAnc) where T : TriggerBase
		{
			mng.ActiveMask(true).Set(transform);
			yield return _SetInputAndWaitInner<T>(mng, mng.Mask, new Pointer.Option(pointerAnc), TriggerOption.zero);
		}
		private static IEnumerator _SetInputAndWaitWithManual<T>(TutorialManager mng, Mask.Option maskOpt, Pointer.Option pointerOpt, TriggerOption triggerOpt) where T : TriggerBase
		{
			mng.ActiveMask(true).Set(maskOpt);
			yield return _SetInputAndWaitInner<T>(mng, mng.Mask, pointerOpt, triggerOpt);
		}
		/// <summary>
		/// The order of steps matters here. The step waits for the mask's open callback and a
		/// further 0.2 s before showing the pointer and creating the trigger. It then waits for the
		/// trigger's first success and removes the pointer, the mask and the trigger object.
		/// </summary>
		private static IEnumerator _SetInputAndWaitInner<T>(TutorialManager mng, Mask mask, Pointer.Option pointerOpt, TriggerOption triggerOpt) where T : TriggerBase
		{
			var open = false;
			mask.Open(() => open = true);
			yield return new WaitUntil(() => { return open; });
			yield return YieldCache.WaitForSeconds(0.2f);

			mng.ActivePointer(true).SetPosition(mask.rectTransform, pointerOpt);

			var trigger = mng.CreateTrigger<T>();
			// TriggerRoot is fitted to the mask first, because the trigger's size is read from it
			// on the next line.
			TutorialUtil.SetRectTransform(mng.TriggerRoot, mask.rectTransform);
			// The trigger is sized to the masked area plus offset and rotated by angle;
			// TriggerOption.zero keeps the area as it is.
			trigger.RectTransform.sizeDelta = mng.TriggerRoot.sizeDelta + triggerOpt.offset;
			trigger.RectTransform.eulerAngles = new Vector3(0, 0, triggerOpt.angle);

			yield return trigger.OnTriggerSuccessAsObservable().First().ToYieldInstruction();

			mng.ActivePointer(false);
			mng.ActiveMask(false);
			UnityEngine.Object.Destroy(trigger.gameObject);
		}

		public static TutorialSequence SetMask(this TutorialSequence source, bool active, Mask.Option maskOpt, float preWait = 0f, float postWait = 0f)
		{
			return source.Add(mng => _FromAction(() => mng.ActiveMask(active).Set(maskOpt).Open()), preWait, postWait);
		}

		public static TutorialSequence SetArrow(this TutorialSequence source, bool active, Vector2 pos = default(Vector2), TextAnchor anc = TextAnchor.MiddleCenter, float preWait = 0f, float postWait = 0f)
		{
			return source.Add(mng => _FromAction(() => mng.ActiveArrow(active).SetPosition(pos, anc)), preWait, postWait);
		}
		public static TutorialSequence CreateArrows(this TutorialSequence source, bool active, List<Vector2> poslist, TextAnchor anc = TextAnchor.MiddleCenter, float preWait = 0f, float postWait = 0f)
		{
			return source.Add(mng => _FromAction(() =>
			{
				foreach (var pos in poslist)
					mng.CreateArrow().SetPosition(pos, anc).gameObject.SetActive(active);
			}), preWait, postWait);
		}
		public static TutorialSequence ClearArrows(this TutorialSequence source)
		{
			return source.Add(mng => _FromAction(mng.ClearArrows));
		}
		

		/// <summary>
		/// The factory returns the same enumerator object every time this step runs.
		/// </summary>
		public static TutorialSequence FromEnumerator(this TutorialSequence source, IEnumerator enumerator, float preWait = 0f, float postWait = 0f)
		{
			return source.Add(mng => enumerator, preWait, postWait);
		}
		public static TutorialSequence FromAction(this TutorialSequence source, Action action)
		{
			return source.Add(mng => _FromAction(action));
		}
		/// <summary>
		/// The action runs on the first MoveNext, so the step finishes within the same frame.
		/// </summary>
		private static IEnumerator _FromAction(Action action)
		{
			action();
			yield break;
		}
		public static TutorialSequence FromObservable<T>(this TutorialSequence source, IObservable<T> observable)
		{
			return source.Add(mng => observable.ToYieldInstruction());
		}
        public static TutorialSequence FromSequence(this TutorialSequence source, TutorialSequence sequence)
		{
			return source.Add(mng => _FromSequence(mng, sequence));
		}
		/// <summary>
		/// Runs each step of the nested sequence in order against the same manager.
		/// </summary>
		private static IEnumerator _FromSequence(TutorialManager mng, TutorialSequence sequence)
        {
			foreach (var ev in sequence)
				yield return ev(mng);
        }

		/// <summary>
		/// Lets a reusable builder function be applied inline without breaking the call chain.
		/// </summary>
		public static TutorialSequence AddFunc(this TutorialSequence source, Func<TutorialSequence, TutorialSequence> func)
		{
			return func(source);
		}
    }

	public static class TutorialSequenceParser
	{
		private enum Cmd
		{
			ActiveNavigator,
			UpdateNavigator,
		}

		/// <summary>
		/// Command names are matched case-insensitively. A cmd that names no Cmd value makes
		/// Enum.Parse throw. For ActiveNavigator, val1 "1" shows the navigator and val2 names the
		/// preset. For UpdateNavigator, val1 is shown as raw text and then waits for a click.
		/// </summary>
		public static TutorialSequence ParseEvent(List<Quanonia.FeatureTutorial> list)
		{
			var seq = new TutorialSequence();
			foreach (var ev in list)
			{
				switch ((Cmd)Enum.Parse(typeof(Cmd), ev.cmd, true))
				{
					case Cmd.ActiveNavigator:
						seq = seq.ActiveNavigator(ev.val1 == "1", (Navigator.PresetPosition)Enum.Parse(typeof(Navigator.PresetPosition), ev.val2, true));
						break;
					case Cmd.UpdateNavigator:
						seq = seq.UpdateNavigatorRaw(ev.val1).BGClickWait();
						break;
				}
			}
			return seq;
		}
    }
}
