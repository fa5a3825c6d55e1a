using Assets.Scripts.Application;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Web;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Authorization = App.Service.SollevikBridge.Authorization;

namespace Games.Tests.Core
{
    // An error reply as a request of the game meets it: the error decoded from the reply reaches
    // the request's error callback, and the error sequence of its level runs; for a path the server
    // does not serve that is the dialog-only sequence, whose error dialog the player closes. The
    // request is not completed.
    public class ErrorSequenceTests
    {
        [Fact]
        public void AnErrorReplyRunsTheSequenceOfItsLevel()
        {
            CoreWorld.Start();
            CoreWorld.Run(Authorization.RequestAutorizeWithDevice());
            CoreWorld.Run(AppHttpClient.RequestToken(true));

            Pcommon.Error error = null;
            var client = new SimpleHttpClient<Proto.Nocontent>("not/served", onError: e => error = e);
            Sequence.Instance.StartCoroutine(client.Get());
            ConfirmationDialog dialog = null;
            Assert.True(EngineLoop.RunUntil(() => (dialog = Object.FindObjectOfType<ConfirmationDialog>()) != null && dialog.OkButton.enabled, 600));
            ExecuteEvents.Execute(dialog.OkButton.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Assert.True(EngineLoop.RunUntil(() => dialog == null, 60));

            Assert.Equal(404, error.code);
            Assert.Equal((long)ErrorConstant.Level.DialogOnly, error.level);
            Assert.Equal("not/served", error.detail);
            Assert.Same(error, client.ErrorResponse);
            Assert.False(client.IsCompleted);
            Assert.Null(client.Result);
        }
    }
}
