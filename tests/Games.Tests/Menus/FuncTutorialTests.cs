using System;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Menu.Home.Dialog;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Tutorial.Input;
using Assets.Scripts.Application.UI;
using Games.Tests.Core;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.Menus
{
    // The function tutorials as Sequence enters them, in place of the screen they start from while
    // they are not done, or after the screen before them: the appointment's from home, its guide
    // followed through the appointment dialog's pages to the clear; the last training's talk; each
    // recorded done on the server by its request. Then the trainings' enhancement of the
    // tutorial's own cards.
    public class FuncTutorialTests
    {
        static readonly long AppointmentId = MasterData.FuncTutorialIds[0], TrainingId = MasterData.FuncTutorialIds[1];

        /// <summary>
        /// The game signed in, the user's function tutorials not done, with the files to download
        /// listed, as the title leaves it, and the tutorial's overlay free to open.
        /// </summary>
        static MenusWorld Signed(Action<GameState> setup = null)
        {
            var world = new MenusWorld(state => { state.Data.func_tutorial_ids.Clear(); setup?.Invoke(state); });
            MenusWorld.Run(Storage.Instance.RequestResourceList(true));
            // Open, whatever an earlier close left for the next overlay.
            TutorialManager.Reopen();
            return world;
        }

        /// <summary>A button where its scene lays it out.</summary>
        static void At(Component owner, string field, float x, float y)
        {
            PuzzleWorld.Private<UIButton>(owner, field).transform.position = new Vector3(x, y, 0);
        }

        /// <summary>
        /// The guide followed until done holds: its talk tapped on (the overlay's background), the
        /// button it points at pressed where it points, and what else asks for a tap tapped.
        /// </summary>
        static void Follow(Func<bool> done, Action tap = null)
        {
            Assert.True(EngineLoop.RunUntil(() =>
            {
                var tutorial = TutorialManager.Instance;
                var trigger = tutorial == null ? null : tutorial.GetComponentInChildren<TriggerBase>();
                var background = tutorial == null ? null : PuzzleWorld.Private<Button>(tutorial, "bgButton");
                if (trigger != null)
                    ExecuteEvents.Execute(trigger.gameObject, new PointerEventData(EventSystem.current) { position = trigger.transform.position, button = PointerEventData.InputButton.Left }, ExecuteEvents.pointerClickHandler);
                else if (background != null && background.enabled && background.isActiveAndEnabled)
                    ExecuteEvents.Execute(background.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                tap?.Invoke();
                return done();
            }, 6000));
        }

        [Fact]
        public void TheAppointmentTutorialFromHomeIsFollowedToTheClearAndDoneOnTheServer()
        {
            using (Signed())
            using (OptionTests.Jump("home", HomeTests.Place))
            {
                HomeTests.placed = null;
                // The sound effects, as the title loads them once downloaded.
                Sound.Instance.Load("SE");
                Assert.True(EngineLoop.RunUntil(() => HomeTests.Started() && Sound.Instance.IsLoaded("SE.acb"), 900));
                Assert.Equal("functutorialappointment", UnityPlayer.Player.CurrentSequence());
                // The appointment dialog as its scene lays it out: the buttons the guide points at,
                // on a canvas that pointers reach; the shortening's clock (its animation), the
                // clear's text and its touch screen waiting hidden.
                new GameObject("events").AddComponent<EventSystem>();
                var dialog = HomeDialogManager.Instance.AppointmentDialog;
                dialog.gameObject.AddComponent<Canvas>();
                dialog.gameObject.AddComponent<GraphicRaycaster>();
                At(PuzzleWorld.Private<HomeAppointmentSetTimer>(dialog, "setTime"), "tutorialConfirmButton", 0, 86);
                At(PuzzleWorld.Private<HomeAppointmentStart>(dialog, "startAppointment"), "tutorialConfirmButton", 0, 86);
                At(PuzzleWorld.Private<HomeAppointmentCheck>(dialog, "checkAppointment"), "shortenAppointmentButton", 129, 86);
                At(PuzzleWorld.Private<HomeAppointmentShorten>(dialog, "shortenAppointment"), "shortenButton", 130, 368);
                At(PuzzleWorld.Private<HomeAppointmentPayment>(dialog, "appointmentPayment"), "tutorialConfirmButton", 130, -240);
                var clear = PuzzleWorld.Private<HomeAppointmentClear>(dialog, "clearAppointment");
                At(clear, "cancelButton", 0, 92);
                var touch = PuzzleWorld.Private<UIButton>(dialog, "touchScreen");
                var clearText = PuzzleWorld.Private<UITextEffect>(dialog, "clearText");
                var clock = PuzzleWorld.Private<GameObject>(dialog, "appointmentClock");
                clock.AddComponent<Animation>();
                foreach (var hidden in new[] { touch.gameObject, clock, clearText.gameObject })
                    hidden.SetActive(false);

                // The player opens the appointment; the guide takes it from there to the clear and
                // back to home.
                PuzzleWorld.Private<UIButton>(HomeTests.placed, "buttonAppointment").onClick.Invoke();
                Assert.True(dialog.isTutorial);
                var cleared = false;
                Follow(() => (cleared |= clear.isActiveAndEnabled) && !dialog.isActiveAndEnabled && TutorialManager.Instance.GetComponentInChildren<TriggerBase>() == null,
                    () => { if (clearText.isActiveAndEnabled) touch.onClick.Invoke(); });

                Assert.True(FuncTutorialService.IsComplete(AppointmentId));
                lock (CoreWorld.Server.State) Assert.Contains(AppointmentId, CoreWorld.Server.State.Data.func_tutorial_ids);
            }
        }

        static void PlaceMember(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name == "gamemember") new SceneBuilder().Apart<UIButton>().Build<MemberSceneManager>();
        }

        [Fact]
        public void TheLastTrainingTutorialTalksAndIsDoneOnTheServer()
        {
            // The first two trainings done, the last is entered after the strengthening of the second.
            using (Signed(state => state.Data.func_tutorial_ids.AddRange(new[] { TrainingId, TrainingId + 1 })))
            using (OptionTests.Jump("functutorialtraining03", PlaceMember))
            {
                Follow(() => FuncTutorialService.IsComplete(TrainingId + 2));
                Assert.Equal("functutorialtraining03", UnityPlayer.Player.CurrentSequence());
                lock (CoreWorld.Server.State) Assert.Contains(TrainingId + 2, CoreWorld.Server.State.Data.func_tutorial_ids);
            }
        }

        [Fact]
        public void TheTrainingsEnhanceTheTutorialsOwnCardsWithItsMaterialThenWithItself()
        {
            using (Signed())
            {
                var cards = CardService.CardList.Select(c => c.id).ToList();
                MenusWorld.Run(FuncTutorialService.RequestPostEnhance("Training01"));
                var first = CardService.EnhancementResult;
                Assert.Equal((MasterData.CardId, 50L, 0L), (first.tutorial_card.card_id, first.card_exp_base, first.limitbreak_rank));

                MenusWorld.Run(FuncTutorialService.RequestPostEnhance("Training02"));
                Assert.Equal(1, CardService.EnhancementResult.tutorial_card.limitbreak_rank);
                Assert.Equal(cards, CardService.CardList.Select(c => c.id));
                Assert.True(FuncTutorialService.IsComplete(TrainingId) && FuncTutorialService.IsComplete(TrainingId + 1));

                // A training the master does not hold is refused.
                Assert.Equal(400, MenusWorld.Refused(FuncTutorialService.RequestPostEnhance("Training09")).code);
            }
        }
    }
}
