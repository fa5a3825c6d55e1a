// Stand-in for the Unity flavour of the AWS SDK for .NET: its initializer and the callback forms of
// the calls the game makes (PutRecordAsync, AssumeRoleWithWebIdentityAsync), handing on to the
// served AWSSDK packages' task forms and calling back on the main thread, as the Unity SDK does.
// The endpoint comes from the SDK's own settings (AWS_ENDPOINT_URL), which the example and the
// tests point at this machine.
using System;
using System.Threading.Tasks;
using Amazon.Kinesis.Model;
using Amazon.Runtime;
using Amazon.SecurityToken.Model;
using UniRx;
using UnityEngine;

namespace Amazon
{
    public static class UnityInitializer
    {
        public static GameObject GameObject { get; private set; }

        /// <summary>Makes the main thread dispatcher that callbacks come back through.</summary>
        public static void AttachToGameObject(GameObject gameObject)
        {
            GameObject = gameObject;
            MainThreadDispatcher.Initialize();
        }
    }
}

namespace Amazon.Runtime
{
    public class AmazonServiceResult<TRequest, TResponse>
        where TRequest : AmazonWebServiceRequest
        where TResponse : AmazonWebServiceResponse
    {
        public AmazonServiceResult(TRequest request, TResponse response, Exception exception, object state)
        {
            Request = request;
            Response = response;
            Exception = exception;
            State = state;
        }

        public TRequest Request { get; private set; }
        public TResponse Response { get; private set; }
        public Exception Exception { get; private set; }
        public object State { get; private set; }
    }

    public delegate void AmazonServiceCallback<TRequest, TResponse>(AmazonServiceResult<TRequest, TResponse> responseObject)
        where TRequest : AmazonWebServiceRequest
        where TResponse : AmazonWebServiceResponse;

    internal static class UnityCallbacks
    {
        /// <summary>Runs the task and hands its result or its error to the callback on the main thread.</summary>
        internal static void Run<TRequest, TResponse>(TRequest request, Func<Task<TResponse>> call, AmazonServiceCallback<TRequest, TResponse> callback)
            where TRequest : AmazonWebServiceRequest
            where TResponse : AmazonWebServiceResponse
        {
            MainThreadDispatcher.Initialize();
            Task<TResponse> task;
            try
            {
                task = call();
            }
            catch (Exception e)
            {
                task = Task.FromException<TResponse>(e);
            }
            task.ContinueWith(done =>
            {
                var result = done.IsFaulted
                    ? new AmazonServiceResult<TRequest, TResponse>(request, null, done.Exception.GetBaseException(), null)
                    : new AmazonServiceResult<TRequest, TResponse>(request, done.Result, null, null);
                MainThreadDispatcher.Post(_ => callback?.Invoke(result), null);
            });
        }
    }
}

namespace Amazon.Kinesis
{
    public static class AmazonKinesisUnityExtensions
    {
        public static void PutRecordAsync(this IAmazonKinesis client, PutRecordRequest request, AmazonServiceCallback<PutRecordRequest, PutRecordResponse> callback)
        {
            UnityCallbacks.Run(request, () => client.PutRecordAsync(request), callback);
        }
    }
}

namespace Amazon.SecurityToken
{
    public static class AmazonSecurityTokenServiceUnityExtensions
    {
        public static void AssumeRoleWithWebIdentityAsync(this IAmazonSecurityTokenService client, AssumeRoleWithWebIdentityRequest request, AmazonServiceCallback<AssumeRoleWithWebIdentityRequest, AssumeRoleWithWebIdentityResponse> callback)
        {
            UnityCallbacks.Run(request, () => client.AssumeRoleWithWebIdentityAsync(request), callback);
        }
    }
}
