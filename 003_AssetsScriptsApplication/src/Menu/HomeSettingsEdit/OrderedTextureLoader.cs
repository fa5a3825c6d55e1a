/*
 * Queues texture loads so that only one inner load runs at a time, choosing the lowest priority
 * first and then the earliest request. LoadAsync records a request under a fresh handle and calls
 * StartNext. StartNext passes the chosen request to the inner loader and relays its textures into
 * a replay subject, so a late subscriber still gets them. Finish clears the running slot and
 * starts the next request, either when the inner load ends or when the running request is freed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    /// <summary>
    /// Loads textures through another loader one at a time, the lowest priority value first (and,
    /// among equals, in the order asked). Freeing a load not started yet drops it from the queue.
    /// </summary>
    public class OrderedTextureLoader : IOrderedTextureLoader
    {
        private class Request
        {
            public string AssetName;
            public long Priority;
            public long Order;
            public bool Started;
            public Guid InnerHandle;
            public IDisposable Subscription;
            public readonly ReplaySubject<Texture2D> Subject = new ReplaySubject<Texture2D>();
        }

        private readonly ITextureLoader textureLoader;
        private readonly Dictionary<Guid, Request> requests = new Dictionary<Guid, Request>();
        private readonly List<Request> pending = new List<Request>();
        private Request running;
        /// <summary>
        /// Counts requests in the order they arrive, so requests with equal priority load first
        /// come, first served.
        /// </summary>
        private long order;

        public OrderedTextureLoader(ITextureLoader textureLoader)
        {
            if (textureLoader == null) { throw new ArgumentNullException("textureLoader"); }
            this.textureLoader = textureLoader;
        }

        public IObservable<Texture2D> LoadAsync(string assetName, long priority, out Guid handle)
        {
            var request = new Request { AssetName = assetName, Priority = priority, Order = order++ };
            handle = Guid.NewGuid();
            requests.Add(handle, request);
            pending.Add(request);
            StartNext();
            return request.Subject;
        }

        public void Free(Guid handle)
        {
            Request request;
            if (!requests.TryGetValue(handle, out request))
            {
                return;
            }
            requests.Remove(handle);
            // A queued request never reached the inner loader, so taking it off the queue is
            // enough. Its subject is left open and never emits.
            if (!request.Started)
            {
                pending.Remove(request);
                return;
            }
            if (request.Subscription != null)
            {
                request.Subscription.Dispose();
            }
            textureLoader.Free(request.InnerHandle);
            Finish(request);
        }

        private void StartNext()
        {
            if (running != null || pending.Count == 0)
            {
                return;
            }
            // For example, with A (priority 2, order 0), B (1, 1) and C (1, 2) queued, B starts
            // first, then C, then A.
            var request = pending.OrderBy(x => x.Priority).ThenBy(x => x.Order).First();
            pending.Remove(request);
            running = request;
            request.Started = true;
            request.Subscription = textureLoader.LoadAsync(request.AssetName, out request.InnerHandle).Subscribe(
                texture => request.Subject.OnNext(texture),
                error => { request.Subject.OnError(error); Finish(request); },
                () => { request.Subject.OnCompleted(); Finish(request); });
        }

        private void Finish(Request request)
        {
            // Only the running request may clear the slot. A call for any other request is
            // ignored, so it cannot stop the load now running.
            if (running != request)
            {
                return;
            }
            running = null;
            StartNext();
        }
    }
}
