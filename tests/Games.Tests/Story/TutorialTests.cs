/*
 * Tests the tutorial overlay that the game builds from the common resources. TutorialSequence
 * chains build the steps, and PlaySequence runs them as a coroutine on the overlay, with a
 * callback that sets done once the last step ends. EngineLoop advances frames between steps.
 * Clicks are sent straight to objects through ExecuteEvents, and each test then checks how far the
 * sequence has gone and whether the screen's own button was pressed. The last test needs no
 * overlay and reads the order in which a tutorial's voice cues come.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Mask = Assets.Scripts.Application.Tutorial.Mask;

namespace Games.Tests.Story
{
    // A tutorial as the tutorial scenes play one: its steps built as a sequence and played by the
    // tutorial overlay, each step waiting for the player's input before the next.
    public class TutorialTests
    {
        static T Ui<T>(string name, Transform parent) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            // worldPositionStays false keeps the new object's local layout under the parent.
            go.transform.SetParent(parent, false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// The tutorial's overlay as a tutorial screen opens it: made by the game from the common
        /// bundle's prefab once the title has loaded it, open and unmasked, whatever an earlier
        /// close or mask left for the next screen.
        /// </summary>
        static TutorialManager Overlay()
        {
            Core.CoreWorld.Start();
            Core.CoreWorld.LoadCommonResources();
            TutorialManager.Create();
            TutorialManager.Reopen();
            SharedInteractableMask.MaskClear();
            return TutorialManager.Instance;
        }

        static void Click(GameObject target, Vector2 position)
        {
            // The target gets the click directly, with no raycast and whatever lies at the
            // position. Handlers can still read the position and button from the event data, and
            // the dummy trigger test depends on this.
            ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current) { position = position, button = PointerEventData.InputButton.Left }, ExecuteEvents.pointerClickHandler);
        }

        /// <summary>The tutorial's overlay, open and unmasked, over a screen's button at the origin.</summary>
        static TutorialManager OverlayOverAButton(UnityEngine.Events.UnityAction onPressed)
        {
            var tutorial = Overlay();
            // Makes EventSystem.current available to the PointerEventData that Click builds.
            new GameObject("events").AddComponent<EventSystem>();
            var canvas = new GameObject("canvas", typeof(RectTransform)).AddComponent<Canvas>();
            canvas.gameObject.AddComponent<GraphicRaycaster>();
            var start = Ui<Image>("start", canvas.transform).gameObject.AddComponent<Button>();
            // 200 by 80 at the origin, the same area that the tests' Mask.Option highlights.
            start.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 80);
            start.onClick.AddListener(onPressed);
            return tutorial;
        }

        [Fact]
        public void AStepGoesOnAtTheBackgroundTapThenAtTheClickOnTheHighlightedButton()
        {
            // Counts presses of the screen's own button, not of the overlay's.
            var pressed = 0;
            var tutorial = OverlayOverAButton(() => pressed++);
            var done = false;
            // Two steps: a tap on the background, then a click on the trigger over the highlighted
            // area.
            var sequence = new TutorialSequence()
                .BGClickWait()
                .SetInputAndWaitWithManual<TriggerButton>(new Mask.Option(Vector2.zero, new Vector2(200, 80)), TextAnchor.LowerCenter);

            tutorial.StartCoroutine(tutorial.PlaySequence(sequence, () => done = true).AddTo(tutorial));
            // The first step is given time to start waiting before the tap.
            EngineLoop.RunFrames(10);
            // The overlay's UIButton is the background that the first step waits on.
            Click(tutorial.gameObject.GetComponentInChildren<UIButton>().gameObject, Vector2.zero);
            // The trigger is created only once the background step is done.
            Assert.True(EngineLoop.RunUntil(() => tutorial.GetComponentInChildren<TriggerButton>() != null, 120));
            Assert.False(done);

            Click(tutorial.GetComponentInChildren<TriggerButton>().gameObject, Vector2.zero);
            // The trigger's click ends the sequence and reaches the button beneath it, so pressed
            // becomes 1 and the trigger is removed.
            Assert.True(EngineLoop.RunUntil(() => done, 10));

            Assert.Equal(1, pressed);
            Assert.Null(tutorial.GetComponentInChildren<TriggerButton>());
        }

        [Fact]
        public void ADummyTriggerGoesOnWithoutPressingTheButtonAndOtherClicksDoNot()
        {
            var pressed = 0;
            var tutorial = OverlayOverAButton(() => pressed++);
            var done = false;
            var sequence = new TutorialSequence().SetInputAndWaitWithManual<TriggerButtonDummy>(new Mask.Option(Vector2.zero, new Vector2(200, 80)), TextAnchor.LowerCenter);
            tutorial.StartCoroutine(tutorial.PlaySequence(sequence, () => done = true).AddTo(tutorial));
            Assert.True(EngineLoop.RunUntil(() => tutorial.GetComponentInChildren<TriggerButtonDummy>() != null, 120));
            var trigger = tutorial.GetComponentInChildren<TriggerButtonDummy>().gameObject;

            // A left click at (500, 500), outside the 200 by 80 area, and a right click at the
            // origin both leave the step waiting.
            Click(trigger, new Vector2(500, 500));
            ExecuteEvents.Execute(trigger, new PointerEventData(EventSystem.current) { position = Vector2.zero, button = PointerEventData.InputButton.Right }, ExecuteEvents.pointerClickHandler);
            EngineLoop.RunFrames(5);
            Assert.False(done);

            Click(trigger, Vector2.zero);
            Assert.True(EngineLoop.RunUntil(() => done, 10));
            // The dummy trigger ends the step without pressing the button beneath it.
            Assert.Equal(0, pressed);
        }

        [Fact]
        public void TheGuidesMessageIsTypedOutAndATapShowsItWhole()
        {
            var tutorial = Overlay();
            // Inactive children are searched, so the text is found before the navigator step runs.
            var message = tutorial.Navigator.GetComponentInChildren<Text>(true);
            var done = false;
            var sequence = new TutorialSequence().ActiveNavigator(true, Navigator.PresetPosition.Top).UpdateNavigatorRaw("Welcome to the school.").BGClickWait();
            tutorial.StartCoroutine(tutorial.PlaySequence(sequence, () => done = true).AddTo(tutorial));
            var background = tutorial.GetComponentInChildren<UIButton>().gameObject;

            // More than three characters, but not the whole message: the text is still being typed
            // out.
            Assert.True(EngineLoop.RunUntil(() => message.text.Length > 3, 60));
            Assert.NotEqual("Welcome to the school.", message.text);
            // The first tap completes the message instead of ending the step.
            Click(background, Vector2.zero);
            EngineLoop.RunFrames(2);
            Assert.Equal("Welcome to the school.", message.text);
            // The next step waits for a tap of its own.
            EngineLoop.RunFrames(10);
            Assert.False(done);
            Click(background, Vector2.zero);
            Assert.True(EngineLoop.RunUntil(() => done, 10));
            // The short lock a tap puts on every button lapses before the next test.
            EngineLoop.RunFrames(10);
        }

        [Fact]
        public void ATutorialsVoicesComeInTheOrderOfTheirCuesWithTheExtraVoiceFirst()
        {
            var home = Voice.Create(Voice.Home01);
            var appointment = Voice.Create(Voice.Appointment);

            // The home tutorial gives six cues in order, then -1 once none are left.
            Assert.Equal(new[] { VOICE.TUTORIAL0001, VOICE.TUTORIAL0002, VOICE.TUTORIAL0003, VOICE.TUTORIAL0004, VOICE.TUTORIAL0005, VOICE.TUTORIAL0006, -1 },
                new[] { home.NextVoiceId(), home.NextVoiceId(), home.NextVoiceId(), home.NextVoiceId(), home.NextVoiceId(), home.NextVoiceId(), home.NextVoiceId() });
            Assert.Equal(new[] { VOICE.TUTORIAL0170, VOICE.TUTORIAL0225 }, new[] { appointment.NextVoiceId(), appointment.NextVoiceId() });
        }
    }
}
