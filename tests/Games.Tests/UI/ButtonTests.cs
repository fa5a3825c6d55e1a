/*
 * Tests UIButton by sending it simulated pointer events, with each button counting its clicks
 * through an onClick listener. The constructor and Dispose reset the engine loop, and Dispose also
 * clears the masks all buttons share, so no state passes from one test to the next. Between taps,
 * the tests run eight frames so that a tap's lock can run out.
 */
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.UI
{
    // The game's button (UIButton) under the rules every screen's buttons share: one tap at a time
    // across all of them, and the input masks raised while the game is busy.
    public class ButtonTests : System.IDisposable
    {
        public ButtonTests()
        {
            EngineLoop.Reset();
            // A tap of an earlier test may still hold the shared one-tap lock.
            EngineLoop.RunFrames(8);
        }

        public void Dispose()
        {
            // Without this, a mask left raised by one test would block the buttons in later tests.
            SharedInteractableMask.MaskClear();
            EngineLoop.Reset();
        }

        static UIButton MakeButton(out int[] clicks)
        {
            var go = new GameObject("button", typeof(RectTransform));
            // Unity defers Awake for a component added to an inactive object until activation, so
            // the button starts up with its target graphic already set.
            go.SetActive(false);
            var button = go.AddComponent<UIButton>();
            button.targetGraphic = go.AddComponent<Image>();
            go.SetActive(true);
            // A lambda cannot capture an out parameter, so the count lives in a one-element array
            // that is handed back through clicks.
            var counter = new int[1];
            button.onClick.AddListener(() => counter[0]++);
            clicks = counter;
            return button;
        }

        static void Tap(Button button)
        {
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        [Fact]
        public void ATapOnAnyButtonLocksEveryButtonForATenthOfASecond()
        {
            int[] first, second;
            var one = MakeButton(out first);
            var other = MakeButton(out second);

            // The repeat tap on one and the tap on other both land while the first tap's lock
            // holds, so only the first tap and the tap after eight frames count.
            Tap(one);
            Tap(one);
            Tap(other);
            EngineLoop.RunFrames(8);
            Tap(other);

            Assert.Equal(1, first[0]);
            Assert.Equal(1, second[0]);
        }

        [Fact]
        public void AMaskLocksTheButtonsBelowItUntilItIsTakenOff()
        {
            int[] plainClicks, dialogClicks;
            var plain = MakeButton(out plainClicks);
            var overDialogs = MakeButton(out dialogClicks);
            overDialogs.InteractableMask = InteractableMask.DialogOverDialog;

            SharedInteractableMask.MaskOn(InteractableMask.DialogOver);
            Tap(plain);
            // The plain button refused its tap under the mask without taking the lock, so this
            // button, masked only by DialogOverDialog, still gets its tap through.
            Tap(overDialogs);
            EngineLoop.RunFrames(8);
            SharedInteractableMask.MaskOff(InteractableMask.DialogOver);
            Tap(plain);

            Assert.Equal(1, plainClicks[0]);
            Assert.Equal(1, dialogClicks[0]);
        }

        [Fact]
        public void AMaskRaisedDuringAPressLetsTheButtonGo()
        {
            int[] clicks;
            var button = MakeButton(out clicks);
            var pressed = Sprite.Create(new Texture2D(2, 2), new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            button.spriteState = new SpriteState { pressedSprite = pressed };

            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
            Assert.Same(pressed, button.image.overrideSprite);
            // The pressed sprite is cleared as soon as the mask goes on, with no frame run in
            // between.
            SharedInteractableMask.MaskOn(InteractableMask.DialogOver);

            Assert.Null(button.image.overrideSprite);
        }
    }
}
