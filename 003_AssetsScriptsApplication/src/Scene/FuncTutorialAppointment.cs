/*
 * A home scene variant that runs the appointment tutorial while FuncTutorialService reports it
 * incomplete. In that case Initialize creates the TutorialManager, loads the chibi character, runs
 * the home initialize and hands startSubject to HomeSceneManager. It then plays a TutorialSequence
 * as a coroutine. The sequence waits on startSubject to begin and on clearSubject, which
 * OnClearAppointment completes, before its last steps. The back key stays disabled from the first
 * step until the end.
 */
namespace Assets.Scripts.Application.Scene
{
    using System.Collections;
    using Menu.Common;
    using Menu.Home;
    using Service;
    using Tutorial;
    using TriggerButton = Assets.Scripts.Application.Tutorial.Input.TriggerButton;
    using UniRx;
    using Quanonia;
    using Interactions;
    using UnityEngine;

    public class FuncTutorialAppointment : GameHome
    {
        /// <summary>
        /// Handed to HomeSceneManager.StartAppointmentTutorial, and awaited by the first
        /// FromObservable step of the sequence.
        /// </summary>
        private Subject<Unit> startSubject = new Subject<Unit>();
        /// <summary>
        /// Completed only in OnClearAppointment. The sequence waits at its second FromObservable
        /// step until that happens.
        /// </summary>
        private Subject<Unit> clearSubject = new Subject<Unit>();

        public FuncTutorialAppointment(State st = State.Next, string jump = null)
            : base(st, jump)
        {
        }

        public override IEnumerator Initialize(object arg)
        {
            FuncTutorial tutorialState = MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Appointment);

            // A completed tutorial skips TutorialManager creation and only runs the normal home
            // initialize.
            if (FuncTutorialService.IsComplete(tutorialState.id) == false)
            {
                TutorialManager.Create();

                // チビキャラが初期化終わるまで待つ
                yield return TutorialManager.Instance.LoadChibiChara();

                yield return base.Initialize(arg);

                HomeSceneManager.Instance.StartAppointmentTutorial(startSubject);
                // The coroutine is not awaited, so Initialize returns while the tutorial is still
                // running.
                StartCoroutine(TutorialManager.Instance.PlaySequence(CreateSequence(tutorialState)));
            }
            else
            {
                yield return base.Initialize(arg);
            }
        }

        public override void OnClearAppointment()
        {
            // Completing the subject releases the sequence's wait on clearSubject, so the final
            // navigator lines and input can follow.
            clearSubject.OnCompleted();
        }

        private TutorialSequence CreateSequence(FuncTutorial tutorialState)
        {
            var backKeyListener = BackKeyListener.AsInterface();

            // This local is captured by both Add lambdas, so the last step restores exactly the
            // disable taken at the start.
            IDisabledBackKeyListening disabledBackKeyListening = null;
            // The same trigger option is used by every masked TriggerButton input step.
            var maskOption = new TriggerOption(new Vector2(-30f, -25f), 0f);
            // One Voice instance is shared by every navigator step, so all of them draw from the
            // same voice.
            Voice voice = Voice.Create(Voice.Appointment);

            // The steps run in order. The background is hidden, the sequence waits for
            // startSubject, the back key is disabled, the background is shown and the start log is
            // sent. Then come navigator lines and several masked TriggerButton inputs, a wait for
            // clearSubject, the last lines and input, the end call to HomeSceneManager, the back
            // key restore and the hidden background. Label numbers use the D2 format, so 4 becomes
            // LabelAppointment_04.
            return new TutorialSequence()
                .ActiveBG(false, 0f, 0f)
                .FromObservable(startSubject)
                .Add(_ =>
                {
                    // アクションが開始したら戻るキーを無効化する
                    disabledBackKeyListening = backKeyListener.Disable();
                    // An empty enumerator lets this Add step finish at once after its side effect.
                    return MakeEmptyEnumerator();
                })
                .ActiveBG(true, 0f, 0f)
                .FromAction(() =>
                {
                    // The start log is sent only once startSubject has emitted, not when the
                    // sequence is created.
                    FuncTutorialService.SendActLogStart(tutorialState);
                })
                .FadeInBG(1f, 0f)
                .ActiveNavigator(true, Navigator.PresetPosition.Bottom, "FuncTutorial/LabelAppointment_01", voice.NextVoiceId(), Service.UserService.User.lastname)
                .BGClickWait(0f, 0f)
                .StopVoice()
                .NavigatorLoop(Navigator.PresetPosition.Keep, "FuncTutorial/LabelAppointment_{0:D2}", 2, 2, voice, false, false)
                .UpdateNavigator("FuncTutorial/LabelAppointment_03", voice.NextVoiceId(), Service.UserService.User.lastname)
                .BGClickWait(0f, 0f)
                .StopVoice()
                .NavigatorLoop(Navigator.PresetPosition.Keep, "FuncTutorial/LabelAppointment_{0:D2}", 4, 5, voice, false, true)
                .SetInputAndWaitWithManual<TriggerButton>(
                    new Mask.Option(new Vector2(0f, 86f), new Vector2(240f, 85f), TextAnchor.LowerCenter),
                    TextAnchor.LowerCenter,
                    maskOption)
                .HideAll(0f, 0.5f)
                .FadeInBG(1f, 0f)
                .SetInputAndWaitWithManual<TriggerButton>(
                    new Mask.Option(new Vector2(0f, 86f), new Vector2(240f, 85f), TextAnchor.LowerCenter),
                    TextAnchor.LowerCenter,
                    maskOption)
                .NavigatorLoop(Navigator.PresetPosition.Keep, "FuncTutorial/LabelAppointment_{0:D2}", 6, 6, voice, true, true)
                .HideAll(0f, 0f)
                .FadeInBG(1f, 0f)
                .NavigatorLoop(Navigator.PresetPosition.Keep, "FuncTutorial/LabelAppointment_{0:D2}", 7, 7, voice, true, true)
                .SetInputAndWaitWithManual<TriggerButton>(
                    new Mask.Option(new Vector2(129f, 86f), new Vector2(240f, 85f), TextAnchor.LowerCenter),
                    TextAnchor.LowerCenter,
                    maskOption)
                .HideAll(0f, 0f)
                .FadeInBG(1f, 0f)
                .SetInputAndWaitWithManual<TriggerButton>(
                    new Mask.Option(new Vector2(130f, 368f), new Vector2(280f, 115f), TextAnchor.LowerCenter),
                    TextAnchor.LowerCenter,
                    maskOption)
                .HideAll(0f, 0f)
                .FadeInBG(1f, 0f)
                .SetInputAndWaitWithManual<TriggerButton>(
                    new Mask.Option(new Vector2(130f, -240f), new Vector2(240f, 85f), TextAnchor.MiddleCenter),
                    TextAnchor.LowerCenter,
                    maskOption)
                .HideAll(0f, 0f)
                .FromObservable(clearSubject.AsObservable())
                .FadeInBG(1f, 0f)
                .NavigatorLoop(Navigator.PresetPosition.Keep, "FuncTutorial/LabelAppointment_{0:D2}", 8, 9, voice, true, true)
                .SetInputAndWaitWithManual<TriggerButton>(
                    new Mask.Option(new Vector2(0f, 92f), new Vector2(240f, 85f), TextAnchor.LowerCenter),
                    TextAnchor.LowerCenter,
                    maskOption)
                .FromAction(HomeSceneManager.Instance.EndAppointmentTutorial)
                .HideAll(0f, 0f)
                .Add(_ =>
                {
                    // チュートリアルが終了したら戻るキーの無効を取り消す
                    if (disabledBackKeyListening != null)
                    {
                        // Runs only when the back key was disabled by the first Add step.
                        disabledBackKeyListening.Restore();
                        // Clearing the reference stops a second Restore if this step runs again.
                        disabledBackKeyListening = null;
                    }
                    return MakeEmptyEnumerator();
                })
                .ActiveBG(false, 0f, 0f);
        }

        /// <summary>
        /// Add steps expect an IEnumerator. This one yields nothing, so the step completes in the
        /// same frame.
        /// </summary>
        private static IEnumerator MakeEmptyEnumerator()
        {
            yield break;
        }
    }
}
