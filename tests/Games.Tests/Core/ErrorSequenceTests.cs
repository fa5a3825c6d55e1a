using System.Collections.Generic;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Web;
using UnityEngine;
using Xunit;
using Authorization = App.Service.SollevikBridge.Authorization;

namespace Games.Tests.Core
{
    // An error reply as a request of the game meets it: the error decoded from the reply reaches
    // the request's error callback, and the error sequence of its level runs; for a path the server
    // does not serve that is the dialog-only sequence, which asks the dialog manager for its dialog
    // (the dialog's view is scene content, not here). The request is not completed.
    public class ErrorSequenceTests
    {
        [Fact]
        public void AnErrorReplyRunsTheSequenceOfItsLevel()
        {
            CoreWorld.Start();
            CoreWorld.Run(Authorization.RequestAutorizeWithDevice());
            CoreWorld.Run(AppHttpClient.RequestToken(true));

            Pcommon.Error error = null;
            var logged = new List<string>();
            Application.LogCallback log = (message, stack, type) => logged.Add(message);
            Application.logMessageReceived += log;
            try
            {
                var client = new SimpleHttpClient<Proto.Nocontent>("not/served", onError: e => error = e);
                Sequence.Instance.StartCoroutine(client.Get());
                Assert.True(EngineLoop.RunUntil(() => logged.Contains("null is DialogManager "), 600));

                Assert.Equal(404, error.code);
                Assert.Equal((long)ErrorConstant.Level.DialogOnly, error.level);
                Assert.Equal("not/served", error.detail);
                Assert.Same(error, client.ErrorResponse);
                Assert.False(client.IsCompleted);
                Assert.Null(client.Result);
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
        }
    }
}
