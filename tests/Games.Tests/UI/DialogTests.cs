/*
 * Tests drive the dialog flow end to end. The constructor starts the loader and waits up to 300
 * frames for CreateDialogManagerAsync to set DialogManager.Instance. Each test then creates
 * dialogs through the static DialogManager calls and answers them by a tap or by the back key. A
 * button is taken as usable once it is enabled, and the tests wait for that. A dialog that has
 * slid out compares equal to null as a destroyed Unity object. Dispose destroys the manager,
 * clears SharedInteractableMask and resets the loop, because all three are shared across tests.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;
using I2.Loc;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.UI
{
    // A confirmation dialog as the game asks for one: the dialog manager clones the yes/no prefab
    // onto a blind screen, slides it in with its DOTween preset, the player answers (a tap, or the
    // back key), the answer reaches the caller and the dialog slides out and is gone.
    public class DialogTests : System.IDisposable
    {
        public DialogTests()
        {
            EngineLoop.Reset();
            // Creates the listener before any dialog exists, so the back-key test can use it.
            BackKeyListener.AsInterface();
            // The boot's loader, then the title's start: the manager is built from the dialog root
            // of the common resources bundle (StreamingAssets).
            SingletonBehaviour<AsyncLoadingManager>.Instance.Initialize();
            // The coroutine needs a MonoBehaviour to run on, so an Image on a throwaway GameObject
            // hosts it.
            new GameObject("title").AddComponent<Image>().StartCoroutine(DialogManager.CreateDialogManagerAsync());
            Assert.True(EngineLoop.RunUntil(() => DialogManager.Instance != null, 300));
        }

        public void Dispose()
        {
            DialogManager.DestroyDialogManager();
            SharedInteractableMask.MaskClear();
            EngineLoop.Reset();
        }

        /// <summary>
        /// Sends a click straight to the button's GameObject through ExecuteEvents, with no
        /// raycast. Whether it reacts therefore depends on the button and the game's interaction
        /// mask, not on where it sits on screen.
        /// </summary>
        static void Tap(Button button)
        {
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        [Fact]
        public void AYesNoDialogDeliversTheAnswerTappedAndCloses()
        {
            string answer = null;
            var dialog = DialogManager.CreateYesNoDialog("Dialog/Title", "Dialog/Text", yesAction: () => answer = "yes", noAction: () => answer = "no");

            // YesButton turning enabled is taken as the end of the slide-in. By then the dialog
            // and its blind screen sit at the origin.
            Assert.True(EngineLoop.RunUntil(() => dialog.YesButton.enabled, 60));
            Assert.True(DialogManager.Instance.IsDiaogOpen());
            Assert.Equal(Vector3.zero, dialog.transform.localPosition);
            Assert.Equal(Vector3.zero, dialog.BlindScreen.transform.localPosition);
            // The tap answers at once. The action runs, IsFinish is set and IsDiaogOpen turns
            // false before any frame runs. The GameObject goes only after the slide-out.
            Tap(dialog.YesButton);

            Assert.Equal("yes", answer);
            Assert.True(dialog.IsFinish);
            Assert.False(DialogManager.Instance.IsDiaogOpen());
            Assert.True(EngineLoop.RunUntil(() => dialog == null, 60));
        }

        [Fact]
        public void TheBackKeyAnswersNoOnAYesNoDialog()
        {
            string answer = null;
            var dialog = DialogManager.CreateYesNoDialog("Dialog/Title", "Dialog/Text", yesAction: () => answer = "yes", noAction: () => answer = "no");
            // RedirectTo(dialog) hands the back key to the dialog, where it gives the No answer.
            // AddTo(dialog) drops the redirect when the dialog is destroyed.
            BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(dialog);
            EngineLoop.RunUntil(() => dialog.NoButton.enabled, 60);

            Input.PressKey(KeyCode.Escape);
            EngineLoop.RunFrames(2);

            Assert.Equal("no", answer);
            Assert.True(EngineLoop.RunUntil(() => dialog == null, 60));
        }

        [Fact]
        public void ATapWhileTheDialogSlidesInIsIgnored()
        {
            string answer = null;
            var dialog = DialogManager.CreateYesNoDialog("Dialog/Title", "Dialog/Text", yesAction: () => answer = "yes");

            // One frame into the slide-in the button is not usable yet, so the tap is lost and the
            // dialog stays unfinished.
            EngineLoop.RunFrame();
            Tap(dialog.YesButton);

            Assert.Null(answer);
            Assert.False(dialog.IsFinish);
        }

        [Fact]
        public void WhileARequestIsUnderWayOnlyTheErrorDialogTakesTaps()
        {
            string answer = null;
            // Connecting is masked on before both dialogs open. The yes/no dialog ignores its tap,
            // while the error dialog's OK still works.
            SharedInteractableMask.MaskOn(InteractableMask.Connecting);
            var question = DialogManager.CreateYesNoDialog("Dialog/Title", "Dialog/Text", yesAction: () => answer = "yes");
            var error = DialogManager.CreateErrorResponseDialog("Dialog/Error", "Dialog/Text", OkAction: () => answer = "retry");
            EngineLoop.RunUntil(() => question.YesButton.enabled && error.OkButton.enabled, 60);

            Tap(question.YesButton);
            Assert.Null(answer);
            Tap(error.OkButton);
            Assert.Equal("retry", answer);
        }

        [Fact]
        public void ABulkDeleteKeepsTheErrorDialogsThatOnlyASoftResetTakes()
        {
            var question = DialogManager.CreateYesNoDialog("Dialog/Title", "Dialog/Text");
            var error = DialogManager.CreateErrorResponseDialog("Dialog/Error", "Dialog/Text");
            EngineLoop.RunFrames(30);

            // Without an argument, DeleteAll removes the yes/no dialog but keeps the error dialog,
            // so a dialog is still open. DeleteAll(true) removes the error dialog as well. Each
            // delete shows one frame later, when the objects are destroyed.
            DialogManager.DeleteAll();
            EngineLoop.RunFrame();
            Assert.True(question == null);
            Assert.True(error != null);
            Assert.True(DialogManager.Instance.IsDiaogOpen());

            DialogManager.DeleteAll(true);
            EngineLoop.RunFrame();
            Assert.True(error == null);
            Assert.False(DialogManager.Instance.IsDiaogOpen());
        }
    }
}
