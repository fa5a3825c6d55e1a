/*
 * Tests of the back-key path: Input.PressKey marks Escape, EngineLoop frames let BackKeyListener
 * read it, and BackKeyEvent hands it to the handler on top. Each test starts from a reset loop
 * with the listener already created and one frame run. Dispose resets the loop again so no handler
 * or pressed key carries into the next test. Handlers are pushed and popped through the
 * disposables that PushEventListenerOnBackKeyClicked and RedirectTo return. Disable and
 * IgnoreClickWithCoroutine stop delivery for a span.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Interactions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.UI
{
    // The back key as the game hears it: the key read each frame (BackKeyListener), handed to the
    // handler pushed last (BackKeyEvent), the handlers the screens and dialogs push and take away.
    public class BackKeyTests : IDisposable
    {
        public BackKeyTests()
        {
            // Reset comes before AsInterface so that the listener is created on a fresh frame
            // loop.
            EngineLoop.Reset();
            // The key is read from the frame after the first handler wakes the listener up.
            BackKeyListener.AsInterface();
            EngineLoop.RunFrame();
        }

        public void Dispose()
        {
            EngineLoop.Reset();
        }

        /// <summary>
        /// Runs two frames after pressing Escape so the press is read and delivered before this
        /// returns. Every test calls it between handler changes, so a shorter run could let a press
        /// reach the next handler instead.
        /// </summary>
        static void PressBack()
        {
            Input.PressKey(KeyCode.Escape);
            EngineLoop.RunFrames(2);
        }

        /// <summary>
        /// Trace: the dialog, on top, hears the first press. After dialog.Dispose the screen is on
        /// top again and hears the second. Once the using block pops the screen, the third press
        /// reaches no handler, so heard is exactly dialog then screen.
        /// </summary>
        [Fact]
        public void OnlyTheHandlerPushedLastHearsTheKeyUntilItIsTakenAway()
        {
            var heard = new List<string>();
            using (BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() => heard.Add("screen")))
            {
                var dialog = BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() => heard.Add("dialog"));
                PressBack();
                dialog.Dispose();
                PressBack();
            }
            PressBack();

            Assert.Equal(new[] { "dialog", "screen" }, heard);
        }

        /// <summary>
        /// The second argument, 1, lets the handler take one press. Its second press is not passed
        /// down to the screen below, so "screen" is never heard.
        /// </summary>
        [Fact]
        public void AHandlerThatHasUsedItsPressesSwallowsTheNextOnes()
        {
            var heard = new List<string>();
            using (BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() => heard.Add("screen")))
            using (BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() => heard.Add("once"), 1))
            {
                PressBack();
                PressBack();
            }

            Assert.Equal(new[] { "once" }, heard);
        }

        /// <summary>
        /// A null action throws ArgumentNullException. A press count of 0 throws
        /// ArgumentOutOfRangeException, so the count must be at least 1.
        /// </summary>
        [Fact]
        public void AHandlerNeedsAnActionAndAtLeastOnePress()
        {
            Assert.Throws<ArgumentNullException>(() => BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(null));
            Assert.Throws<ArgumentOutOfRangeException>(() => BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() => { }, 0));
        }

        [Fact]
        public void TheKeyIsDeafWhileListeningIsDisabledUntilRestored()
        {
            var heard = 0;
            using (BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() => heard++))
            {
                var disabled = BackKeyListener.AsInterface().Disable();
                PressBack();
                disabled.Restore();
                // A second Restore still leaves the key heard. The press made while disabled adds
                // nothing and the press after Restore adds one, so heard ends at 1.
                disabled.Restore();
                PressBack();
            }

            Assert.Equal(1, heard);
        }

        [Fact]
        public void TheKeyIsIgnoredWhileARequestCoroutineRuns()
        {
            var heard = 0;
            var finished = false;
            // Presses Escape from inside the coroutine, then yields two frames so the press is
            // read while IgnoreClickWithCoroutine is still running it. finished marks the end.
            IEnumerator Request()
            {
                Input.PressKey(KeyCode.Escape);
                yield return null;
                yield return null;
                finished = true;
            }

            using (BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() => heard++))
            {
                var runner = new GameObject("scene").AddComponent<Image>();
                runner.StartCoroutine(BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(Request));
                EngineLoop.RunUntil(() => finished, 60);
                // Two more frames after the coroutine ends let the ignore lift before the last
                // press, which must be the only one heard.
                EngineLoop.RunFrames(2);
                PressBack();
            }

            Assert.True(finished);
            Assert.Equal(1, heard);
        }

        [Fact]
        public void TheKeyIsHeardAgainOnceTheScreenOfARequestCoroutineIsGone()
        {
            var heard = 0;
            // Never ends, so only destroying the runner stops it.
            IEnumerator Request()
            {
                while (true)
                {
                    yield return null;
                }
            }

            using (BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() => heard++))
            {
                var runner = new GameObject("scene").AddComponent<Image>();
                // AddTo(runner) ties the ignore to the runner, so destroying its GameObject ends
                // the ignore even though Request never ends.
                runner.StartCoroutine(BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(Request).AddTo(runner));
                EngineLoop.RunFrames(2);
                PressBack();
                // Destroy takes effect on a later frame, so two frames run before the press that
                // must be heard.
                UnityEngine.Object.Destroy(runner.gameObject);
                EngineLoop.RunFrames(2);
                PressBack();
            }

            Assert.Equal(1, heard);
        }

        /// <summary>
        /// Trace: the first press clicks the button (clicks is 1). With interactable false the
        /// press is dropped, and with the GameObject inactive it is dropped too, so clicks stays 1.
        /// </summary>
        [Fact]
        public void TheKeyClicksTheButtonItIsRedirectedToOnlyWhileAPlayerCouldTapIt()
        {
            var button = new GameObject("close", typeof(RectTransform)).AddComponent<Button>();
            var clicks = 0;
            button.onClick.AddListener(() => clicks++);

            using (BackKeyEvent.AsInterface().RedirectTo(button))
            {
                PressBack();
                button.interactable = false;
                PressBack();
                button.interactable = true;
                button.gameObject.SetActive(false);
                PressBack();
            }

            Assert.Equal(1, clicks);
        }
    }
}
