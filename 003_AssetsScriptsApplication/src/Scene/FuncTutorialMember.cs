/*
 * Adds function tutorials for card training and card awakening on top of the member scene flow.
 * Initialize arms at most one incomplete, executable training tutorial plus the awakening
 * tutorial, each through a one-shot subject whose callback activates the received controller and
 * plays a TutorialSequence as a coroutine. The tutorial manager is created before base
 * initialization whenever anything is armed. Awakening runs in steps kept in
 * MemberSceneModel.AwakeningTutorialStep: steps 0 and 1 end by incrementing the step and jumping
 * to an adventure scene, so the next entry into the member scene resumes at the following step.
 */
using UnityEngine;
using System.Collections.Generic;
using UniRx;
using Assets.Scripts.Application.Adventure;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using static Assets.Scripts.Application.Tutorial.Mask;
using Assets.Scripts.Application.Menu.Strengthening;
using PresetPosition = Assets.Scripts.Application.Tutorial.Navigator.PresetPosition;

namespace Assets.Scripts.Application.Scene
{
	/// <summary>
	/// Each sequence is built by nesting TutorialSequenceEx calls, so it reads from the innermost
	/// call outward: the deepest expression runs first and the outermost wrapper runs last.
	/// </summary>
	public class FuncTutorialMember : MemberBase
	{
		/// <summary>
		/// Handed to MemberSceneManager as OnEnableCardTraning; only its first emission is handled,
		/// because Initialize subscribes through First().
		/// </summary>
		private Subject<IMemberControllerActivator> trainingSubject = new Subject<IMemberControllerActivator>();
		/// <summary>
		/// Either handed to MemberSceneManager or pushed directly with a null controller when
		/// awakening resumes past step 0, which is why the callback checks ctrl for null.
		/// </summary>
		private Subject<IMemberControllerActivator> awakeningSubject = new Subject<IMemberControllerActivator>();

		/// <summary>
		/// Passes the state and jump target straight to MemberBase.
		/// </summary>
		public FuncTutorialMember(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
		{
		}

		/// <summary>
		/// arg may be null; in that case it is replaced only when the awakening tutorial is armed,
		/// and the possibly replaced model is the one passed to base.Initialize.
		/// </summary>
		public override System.Collections.IEnumerator Initialize(MemberSceneModel arg)
		{
			// List order sets priority: the loop arms the earliest incomplete, executable entry,
			// so Training02 is skipped while Training01 is still pending and executable.
			var trainings = new List<Quanonia.FuncTutorial>
			{
				MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training01),
				MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training02),
				MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training03)
			};
			var awakening = MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Awakening);
			bool exe = false;
			// The break after arming means at most one training subscription exists per Initialize
			// call.
			foreach (var training in trainings)
			{
				if (!FuncTutorialService.IsComplete(training.id) && FuncTutorialService.CanExecutable(training))
				{
					MemberSceneManager.Instance.OnEnableCardTraning = trainingSubject;
					// The subscription is bound to MemberSceneManager with AddTo, so it lives as
					// long as that manager and fires at most once.
					trainingSubject.First()
						.Subscribe(ctrl =>
						{
							TutorialManager.Instance.ActiveBG(true);
							TutorialManager.Instance.DisalbeUnlockStoriesDialog = true;
							ctrl.SetActive(true);
							// The sequence is built only when the controller arrives, so card
							// setup inside CreateTrainingSequence happens at that moment, not
							// during Initialize.
							StartCoroutine(TutorialManager.Instance.PlaySequence(CreateTrainingSequence(training)));
						})
						.AddTo(MemberSceneManager.Instance);
					exe = true;
					break;
				}
			}

			bool awakeningImidiate = false;
			// Checked independently of the training loop, so a training and the awakening tutorial
			// can both be armed in the same pass.
			if (!FuncTutorialService.IsComplete(awakening.id) && FuncTutorialService.CanExecutable(awakening))
			{
				// A default TopMenu model is created so AwakeningTutorialStep can be read here and
				// later incremented by JumpAwakeningAdv.
				if (arg == null)
				{
					arg = new MemberSceneModel
					{
						SceneState = SceneState.TopMenu
					};
				}
				// A step above 0 means the earlier steps already ran and jumped away; then the
				// subject is not given to the scene manager and is fired manually after base
				// initialization.
				awakeningImidiate = arg.AwakeningTutorialStep > 0;
				if (!awakeningImidiate)
				{
					MemberSceneManager.Instance.OnEnableCardAwakening = awakeningSubject;
				}
				awakeningSubject.First()
					.Subscribe(ctrl =>
					{
						TutorialManager.Instance.ActiveBG(true);
						TutorialManager.Instance.DisalbeUnlockStoriesDialog = true;
						if (ctrl != null) { ctrl.SetActive(true); } // Awakening1は通過
						// arg is captured by reference, so JumpAwakeningAdv's increment of
						// AwakeningTutorialStep is visible in the model stored as the scene
						// argument.
						StartCoroutine(TutorialManager.Instance.PlaySequence(CreateAwakeningSequence(arg, awakening)));
					})
					.AddTo(MemberSceneManager.Instance);
				exe = true;
			}

			if (exe)
			{
				// Awaited before base.Initialize so the manager and its chibi character are loaded
				// before any subject can fire.
				yield return CreateTutorialManager();
			}

			yield return base.Initialize(arg);

			// Runs only after base.Initialize has finished; exe is always true on this path, so
			// the tutorial manager already exists.
			if (awakeningImidiate)
			{
				awakeningSubject.OnNext(null);
			}
		}

		/// <summary>
		/// Virtual so a derived scene can replace how the tutorial manager is prepared.
		/// </summary>
		protected virtual System.Collections.IEnumerator CreateTutorialManager()
		{
			TutorialManager.Create(); // ロード/更新以外の完了を待たない
			TutorialManager.Instance.ActiveBG(false); //TutorialShowAtlasと実体化タイミングを揃えたい
			// Initialization waits only for this character load.
			yield return TutorialManager.Instance.LoadChibiChara();
		}
		/// <summary>
		/// The title is parsed case-insensitively into FuncTutorialTitle; a name that matches no
		/// member makes Enum.Parse throw, while a parsed value not listed below falls into the
		/// Training01 branch.
		/// </summary>
		private TutorialSequence CreateTrainingSequence(Quanonia.FuncTutorial training)
		{
			switch (((MasterUtil.FuncTutorialTitle)System.Enum.Parse(typeof(MasterUtil.FuncTutorialTitle), training.title, true)))
			{
			case MasterUtil.FuncTutorialTitle.Training01:
			default:
				{
					// Both card ids fall back to 0 when the constant is missing.
					long tutorialTrainingBaseCardId = MasterUtil.GetConstantValue<long>(ConstantKeyString.tutorial_training_base_card_id, 0);
					long tutorialTrainingMatCardId = MasterUtil.GetConstantValue<long>(ConstantKeyString.tutorial_training_mat_card_id, 0);
					MemberSceneManager.Instance.SetTraningTutorialCard(tutorialTrainingBaseCardId, tutorialTrainingMatCardId);

					var voice = Voice.Create(Voice.Training01);
					// Order: send start log, fade in BG, show label 01 with the user's last name,
					// wait for a BG click, loop labels 02 to 06 ("{0:D2}" turns 2 into "02"), then
					// three masked button waits with labels 07 and 08 between them, a dummy-button
					// wait, the enhance request, and finally the scene-change action.
					return TutorialSequenceEx.FromAction(TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButtonDummy>(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.BGClickWait(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.FromAction(new TutorialSequence(), () => FuncTutorialService.SendActLogStart(training)), 1.0f), true, PresetPosition.Middle, "FuncTutorial/LabelTraining01_01", voice.NextVoiceId(), new object[] { UserService.User.lastname }), 0, 0), PresetPosition.Keep, "FuncTutorial/LabelTraining01_{0:D2}", 2, 6, voice, false), new Mask.Option(new Vector2(-258.0f, 578.0f), new Vector2(160.0f, 160.0f), TextAnchor.LowerCenter))), 1.0f), PresetPosition.Middle, "FuncTutorial/LabelTraining01_{0:D2}", 7, 7, voice, true), new Mask.Option(new Vector2(-88.0f, 578.0f), new Vector2(160.0f, 160.0f), TextAnchor.LowerCenter))), 1.0f), PresetPosition.Middle, "FuncTutorial/LabelTraining01_{0:D2}", 8, 8, voice, true), new Mask.Option(new Vector2(-53.0f, 103.0f), new Vector2(258.0f, 113.0f), TextAnchor.LowerCenter))), 1.0f), new Mask.Option(new Vector2(130.0f, -401.0f), new Vector2(235.0f, 83.0f), TextAnchor.MiddleCenter), TextAnchor.LowerCenter, new TriggerOption(new Vector2(-25.0f, -18.0f), 0))), FuncTutorialService.RequestPostEnhance(training.title)), () =>
					{
						// IsDone receives the result of SetNextScene; the dialog is closed and the
						// strengthening argument set only when the scene change was accepted.
						if ((MemberSceneManager.Instance.IsDone = MemberSceneManager.Instance.SetNextScene("functutorialstrengthening01")))
						{
							MemberSceneManager.Instance.CloseTraningDialogWindow();
							MemberSceneManager.Instance.SetJumpArg<StrengtheningSceneModel>(new StrengtheningSceneModel());
						}
					});
				}


			case MasterUtil.FuncTutorialTitle.Training02:
				{
					long tutorialTrainingBaseCardId = MasterUtil.GetConstantValue<long>(ConstantKeyString.tutorial_training_base_card_id, 0);
					long tutorialTrainingMatCardId = MasterUtil.GetConstantValue<long>(ConstantKeyString.tutorial_training_mat_card_id, 0);
					// Unlike Training01, the base card id is also passed as a third argument.
					MemberSceneManager.Instance.SetTraningTutorialCard(tutorialTrainingBaseCardId, tutorialTrainingMatCardId, tutorialTrainingBaseCardId);

					var voice = Voice.Create(Voice.Training02);
					// Same pattern as Training01 without the name greeting: labels 01 to 05 and
					// 06, then masked button waits and a 0.8 s fade before the dummy-button wait
					// and the enhance request.
					return TutorialSequenceEx.FromAction(TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButtonDummy>(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.FromAction(new TutorialSequence(), () => FuncTutorialService.SendActLogStart(training)), 1.0f), PresetPosition.Middle, "FuncTutorial/LabelTraining02_{0:D2}", 1, 5, voice, true), new Mask.Option(new Vector2(-258.0f, 578.0f), new Vector2(160.0f, 160.0f), TextAnchor.LowerCenter))), 1.0f), PresetPosition.Middle, "FuncTutorial/LabelTraining02_{0:D2}", 6, 6, voice, true), new Mask.Option(new Vector2(-88.0f, 578.0f), new Vector2(160.0f, 160.0f), TextAnchor.LowerCenter))), 1.0f), new Mask.Option(new Vector2(-53.0f, 103.0f), new Vector2(258.0f, 113.0f), TextAnchor.LowerCenter))), 0.8f), new Mask.Option(new Vector2(130.0f, -401.0f), new Vector2(235.0f, 83.0f), TextAnchor.MiddleCenter), TextAnchor.LowerCenter, new TriggerOption(new Vector2(-25.0f, -18.0f), 0))), FuncTutorialService.RequestPostEnhance(training.title)), () =>
					{
						if ((MemberSceneManager.Instance.IsDone = MemberSceneManager.Instance.SetNextScene("functutorialstrengthening02")))
						{
							MemberSceneManager.Instance.CloseTraningDialogWindow();
							MemberSceneManager.Instance.SetJumpArg<StrengtheningSceneModel>(new StrengtheningSceneModel());
						}
					});
				}

			case MasterUtil.FuncTutorialTitle.Training03:
				{
					var voice = Voice.Create(Voice.Training03);
					// Training03 waits for no button: it shows labels 01 to 04, sends the enhance
					// request, hides everything and turns the BG off, with no scene change.
					return TutorialSequenceEx.ActiveBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.FromAction(new TutorialSequence(), () => FuncTutorialService.SendActLogStart(training)), 1.0f), PresetPosition.Middle, "FuncTutorial/LabelTraining03_{0:D2}", 1, 4, voice), FuncTutorialService.RequestPostEnhance(training.title))), false);

				}
			}
		}
		/// <summary>
		/// Chooses the part to play from AwakeningTutorialStep; the mind and skill masks are built
		/// once and reused across steps.
		/// </summary>
		private TutorialSequence CreateAwakeningSequence(MemberSceneModel arg, Quanonia.FuncTutorial awakening)
		{
			var maskMind = new Mask.Option(new Vector2(0, -200), new Vector2(715, 500), TextAnchor.UpperCenter);
			var maskSkill = new Mask.Option(new Vector2(0, -305), new Vector2(670, 480), TextAnchor.MiddleCenter);
			var voice = Voice.Create(Voice.Awakening);
			// Any value other than 1 or 2, including values above 2, takes the step-0 path.
			switch (arg.AwakeningTutorialStep)
			{
			case 0:
			default:

				MemberSceneManager.Instance.SordAwakeningTutorial();
				// 説明
				return TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.SetMask(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.AddFunc(TutorialSequenceEx.AddFunc(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.SetMask(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.BGClickWait(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.FromAction(new TutorialSequence(), () => FuncTutorialService.SendActLogStart(awakening)), 1.0f), true, PresetPosition.Middle, "FuncTutorial/LabelAwakening_01", voice.NextVoiceId(), new object[] { UserService.User.lastname }), 0, 0), PresetPosition.Keep, "FuncTutorial/LabelAwakening_{0:D2}", 2, 6, voice, false), new Mask.Option(new Vector2(-256.0f, 295.0f), new Vector2(160.0f, 160.0f), TextAnchor.MiddleCenter))), 1.0f), PresetPosition.Middle, "FuncTutorial/LabelAwakening_{0:D2}", 7, 7, voice, true), true, maskMind, 0, 0.5f), PresetPosition.Bottom, "FuncTutorial/LabelAwakening_{0:D2}", 8, 8, voice, true, false), SetArrowAndNaviFunc("FuncTutorial/LabelAwakening_{0:D2}", 9, voice, new Vector2(-256.0f, -210.0f), TextAnchor.UpperCenter)), SetArrowAndNaviFunc("FuncTutorial/LabelAwakening_{0:D2}", 10, voice, new Vector2(256.0f, -210.0f), TextAnchor.UpperCenter)), PresetPosition.Keep, "FuncTutorial/LabelAwakening_{0:D2}", 11, 11, voice, false, false), false, Mask.Option.zero, 0, 0), false, PresetPosition.Keep, null), 0, 0), JumpAwakeningAdv(arg, 9000000011L), 0, 0);
			case 1:
				// Step 1 only shows label 12 and then jumps to the next scenario, raising the step
				// to 2.
				return TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1.0f), PresetPosition.Bottom, "FuncTutorial/LabelAwakening_{0:D2}", 12, 12, voice), 0, 0), JumpAwakeningAdv(arg, 9000000012L), 0, 0);
			case 2:
				// First half of step 2: labels 13 to 15, label 16 at the top, skill mask with
				// label 17, three arrows with label 18, then arrows, mask and navigator are
				// cleared; it is fed into the sequence below rather than returned.
				var selectMindCard = TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.SetMask(TutorialSequenceEx.ClearArrows(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.CreateArrows(TutorialSequenceEx.UpdateNavigator(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.SetMask(TutorialSequenceEx.UpdateNavigator(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1.0f), PresetPosition.Bottom, "FuncTutorial/LabelAwakening_{0:D2}", 13, 15, voice)), 1.0f), PresetPosition.Top, "FuncTutorial/LabelAwakening_{0:D2}", 16, 16, voice, true, false), null), true, maskSkill, 0, 0.5f), PresetPosition.Keep, "FuncTutorial/LabelAwakening_{0:D2}", 17, 17, voice, false, false), null), true, new List<Vector2>() { new Vector2(-210, -60), new Vector2(0, -60), new Vector2(210, -60) }, TextAnchor.MiddleCenter, 0, 0.5f), PresetPosition.Keep, "FuncTutorial/LabelAwakening_{0:D2}", 18, 18, voice, false, false)), false, Mask.Option.zero, 0, 0), false, PresetPosition.Keep, null);

				// Continues from selectMindCard: masked card wait, label 19, circle-mask button
				// wait, three circle masks with arrows and labels 20 to 22, mind mask with labels
				// 23 and 24, arrow with label 25, labels 26 to 28, then RequestDone; there is no
				// jump, so the step stays at 2.
				return TutorialSequenceEx.ActiveBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.SetMask(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.AddFunc(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.SetMask(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.SetMask(TutorialSequenceEx.AddFunc(TutorialSequenceEx.SetMask(TutorialSequenceEx.SetMask(TutorialSequenceEx.AddFunc(TutorialSequenceEx.SetMask(TutorialSequenceEx.SetMask(TutorialSequenceEx.AddFunc(TutorialSequenceEx.SetMask(TutorialSequenceEx.ActiveNavigator(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.FadeInBG(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(selectMindCard, new Mask.Option(new Vector2(-210, -220), new Vector2(160, 210), TextAnchor.MiddleCenter))), 1.0f), PresetPosition.Bottom, "FuncTutorial/LabelAwakening_{0:D2}", 19, 19, voice), new Mask.Option(Shape.Circle, new Vector2(323, 435), new Vector2(65, 65), TextAnchor.MiddleCenter))), 1.0f), true, PresetPosition.Top), true, new Mask.Option(Shape.Circle, new Vector2(-169, -380), new Vector2(320, 110), TextAnchor.MiddleCenter), 0, 0.5f), SetArrowAndNaviFunc("FuncTutorial/LabelAwakening_{0:D2}", 20, voice, new Vector2(-169, -290), TextAnchor.MiddleCenter)), false, Mask.Option.zero, 0, 0), true, new Mask.Option(Shape.Circle, new Vector2(169, -380), new Vector2(320, 110), TextAnchor.MiddleCenter), 0, 0.5f), SetArrowAndNaviFunc("FuncTutorial/LabelAwakening_{0:D2}", 21, voice, new Vector2(169, -290), TextAnchor.MiddleCenter)), false, Mask.Option.zero, 0, 0), true, new Mask.Option(Shape.Circle, new Vector2(0, -485), new Vector2(380, 160), TextAnchor.MiddleCenter), 0, 0.5f), SetArrowAndNaviFunc("FuncTutorial/LabelAwakening_{0:D2}", 22, voice, new Vector2(0, -370), TextAnchor.MiddleCenter)), false, Mask.Option.zero, 0, 0), false, PresetPosition.Keep, null)), 1.0f), true, PresetPosition.Bottom), true, maskMind, 0, 0.5f), PresetPosition.Keep, "FuncTutorial/LabelAwakening_{0:D2}", 23, 24, voice, false, false), SetArrowAndNaviFunc("FuncTutorial/LabelAwakening_{0:D2}", 25, voice, new Vector2(0f, 730.0f), TextAnchor.LowerCenter)), PresetPosition.Keep, "FuncTutorial/LabelAwakening_{0:D2}", 26, 28, voice, false, false), false, Mask.Option.zero, 0, 0), false, PresetPosition.Keep, null), FuncTutorialService.RequestDone(awakening.id)), 0, 0), false);
			}
		}

		/// <summary>
		/// Returns a step for AddFunc: show an arrow at arrowpos, show the single message msgid
		/// (for example 9 gives "LabelAwakening_09"), then hide the arrow.
		/// </summary>
		private System.Func<TutorialSequence, TutorialSequence> SetArrowAndNaviFunc(string fmt, int msgid, Voice voice, Vector2 arrowpos, TextAnchor arrowanc)
		{
			return source => TutorialSequenceEx.SetArrow(TutorialSequenceEx.NavigatorLoop(TutorialSequenceEx.SetArrow(TutorialSequenceEx.UpdateNavigator(source), true, arrowpos, arrowanc, 0, 0.5f), PresetPosition.Keep, fmt, msgid, msgid, voice, false, false), false, Vector2.zero);
		}

		private System.Collections.IEnumerator JumpAwakeningAdv(MemberSceneModel arg, long scenarioId)
		{
			// Incremented before the model is stored, so re-entering the member scene resumes at
			// the next step, for example 0 becomes 1.
			++arg.AwakeningTutorialStep;
			this.SetSceneArg<MemberSceneModel>(arg);
			// The step increment and scene argument above are applied whether or not the adventure
			// scene is accepted.
			if (MemberSceneManager.Instance.SetNextScene("adventure"))
			{
				var advModel = AdventureModel.CreateFromScenarioId(scenarioId);
				this.SetJumpArg<AdventureModel>(advModel);
				// IsDone is set only from the PreLoad completion callback, so the scene switch
				// waits until the scenario is preloaded.
				yield return advModel.PreLoad(() => MemberSceneManager.Instance.IsDone = true);
			}
		}
	}
}
