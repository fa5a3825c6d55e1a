/*
 * Wraps the callback-based calls of the authorization service (device login, code-and-password
 * login, reset) as Unity coroutines and keeps the resulting session in one static property that
 * the other methods read. Each request method sets a local flag, passes the service three
 * callbacks (success, a second no-argument callback, error), and every one of those callbacks
 * clears the flag. The coroutine then yields a WaitWhile on that flag. RequestUserReset,
 * GetResetToken and IsReinstallSession all read Session, so a login must have stored one first.
 */
using Sollevik;
using Assets.Scripts.Application.Web;
using System;
using System.Collections;

namespace App.Service.SollevikBridge
{
    public static class Authorization
    {
        public enum AuthorizeErrorType
        {
            AlreadySession = 0,
            InvalidSession = 1,
            AuthorizeWithDeviceError = 2,
            YgpNotBootingError = 3,
        }

        /// <summary>
        /// An error whose Code equals this value is reported as YgpNotBootingError by the device
        /// login. Every other code becomes AuthorizeWithDeviceError.
        /// </summary>
        const int ClientNotBootingErrorCode = 200;

        /// <summary>
        /// Shared by all methods here and written only from success callbacks. Device login is the
        /// only path that refuses to overwrite an existing value.
        /// </summary>
        public static Session Session { get; private set; }

        /// <summary>
        /// If a session is already stored, the service is not called. AlreadySession is reported
        /// and the coroutine ends at once. Otherwise a result counts as success only when both the
        /// session and its SessionId are non-null; anything else reports InvalidSession and leaves
        /// Session unchanged.
        /// </summary>
        public static IEnumerator RequestAutorizeWithDevice(Action<Session> onNext = null, Action<AuthorizeErrorType> onError = null)
        {
            var request = true;

            if (null != Session)
            {
                request = false;

                if (null != onError)
                {
                    onError.Invoke(AuthorizeErrorType.AlreadySession);
                }
            }
            else
            {
                var authorizationService = Sollevik.Service.GetService<IAuthorizationService>();
                authorizationService.AuthorizeWithDevice(string.Empty,
                    (session) =>
                    {
                        
                        if (null != session && null != session.SessionId)
                        {
                            Session = session;

                            if (null != onNext)
                            {
                                onNext.Invoke(session);
                            }

                            request = false;
                        }
                        else
                        {
                            request = false;

                            if (null != onError)
                            {
                                onError.Invoke(AuthorizeErrorType.InvalidSession);
                            }
                        }
                    },
                    () =>
                    {
                        request = false;
                    },
                    (error) =>
                    {
                        // Example: error.Code 200 maps to YgpNotBootingError, while a code of 500
                        // maps to AuthorizeWithDeviceError.
                        var errorType = (error.Code == ClientNotBootingErrorCode)
                                                    ? AuthorizeErrorType.YgpNotBootingError
                                                    : AuthorizeErrorType.AuthorizeWithDeviceError;
                        request = false;

                        if (null != onError)
                        {
                            onError.Invoke(errorType);
                        }
                    }); 
            }

            // WaitWhile is checked every frame. The coroutine stays suspended until one of the
            // callbacks above sets the flag to false.
            yield return new UnityEngine.WaitWhile(() => request);
        }

        /// <summary>
        /// Sends the reset token of the current session, so Session must already be set. The
        /// session passed to the success callback replaces Session with no null check. Errors are
        /// wrapped as InvalidOperationException with the message "code:message", for example
        /// "401:denied".
        /// </summary>
        public static IEnumerator RequestUserReset(Action<Session> onNext = null, Action<System.Exception> onError = null)
        {
            var request = true;

            var service = Sollevik.Service.GetService<IAuthorizationService>();
            service.Reset(GetResetToken(),
                (session)=>
                {
                    request = false;
                    Session = session;

                    if (null != onNext)
                    {
                        onNext.Invoke(session);
                    }
                },
                () =>
                {
                    request = false;
                },
                (error) =>
                {
                    request = false;

                    if (null != onError)
                    {
                        onError.Invoke(new InvalidOperationException(error.Code + ":" + error.Message));
                    }
                });

            yield return new UnityEngine.WaitWhile(() => request);
        }

        public static string GetResetToken()
        {
            return Session.ResetToken;
        }

        /// <summary>
        /// Same flow as the reset request: on success the returned session is stored and passed on,
        /// and errors become "code:message" exceptions.
        /// </summary>
        public static IEnumerator RequestAuthorizeWithCode(string code, string password, Action<Session> onNext = null, Action<System.Exception> onError = null)
        {
            var request = true;

            var authorizationService = Sollevik.Service.GetService<IAuthorizationService>();
            authorizationService.AuthorizeWithCode(code, password, "",
                (session)=>
                {
                    request = false;
                    Session = session;

                    if (null != onNext)
                    {
                        onNext.Invoke(session);
                    }
                },
                () =>
                {
                    request = false;
                },
                (error) =>
                {
                    request = false;

                    if (null != onError)
                    {
                        onError.Invoke(new InvalidOperationException(error.Code + ":" + error.Message));
                    }
                });

            yield return new UnityEngine.WaitWhile(() => request);
        }

        /// <summary>
        /// Reads Session directly, so a login or reset must have stored one before this is called.
        /// </summary>
        public static bool IsReinstallSession()
        {
            // 引継ぎ用のトークンがすでにあれば再インストールからの起動ということになる。
            return String.IsNullOrEmpty(Session.ResetToken) == false;
        }
    }
}
