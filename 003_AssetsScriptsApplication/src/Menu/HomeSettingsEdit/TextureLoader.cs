/*
 * Loads textures by asset name through the shared AsyncLoadingManager, so each asset is loaded
 * once for all callers and released when the last caller frees it. Every LoadAsync call returns a
 * fresh Guid handle mapped to its asset name. Per asset name, the inner layer keeps a
 * ReplaySubject, a reference count, a token and a Loading/Loaded state. Freeing a handle drops one
 * reference, and at zero the pending request or the loaded data is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using UnityEngine;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    internal static class TextureLoader
    {
        /// <summary>
        /// Adapts the static LoadAsync/Free pair to ITextureLoader by forwarding each call to the
        /// delegates given at construction.
        /// </summary>
        private class External : ITextureLoader
        {
            public delegate void ActionToFree(Guid handle);

            public delegate IObservable<Texture2D> FuncToLoadAsync(string assetName, out Guid handle);

            private readonly FuncToLoadAsync funcToLoadAsync;

            private readonly ActionToFree actionToFree;

            public External(FuncToLoadAsync funcToLoadAsync, ActionToFree actionToFree)
            {
                if (funcToLoadAsync == null) { throw new ArgumentNullException("funcToLoadAsync"); }
                if (actionToFree == null) { throw new ArgumentNullException("actionToFree"); }

                this.funcToLoadAsync = funcToLoadAsync;
                this.actionToFree = actionToFree;
            }

            public IObservable<Texture2D> LoadAsync(string assetName, out Guid handle) { return funcToLoadAsync(assetName, out handle); }
            public void Free(Guid handle) { actionToFree(handle); }
        }

        /// <summary>
        /// Maps per-call handles to asset names on top of the per-name sharing in Internal, so one
        /// asset loaded twice gets two distinct handles that must each be freed.
        /// </summary>
        private class Core
        {
            private class Status
            {
                private readonly Guid handle;

                private readonly string assetName;

                public Status(string assetName)
                {
                    if (assetName == null) { throw new ArgumentNullException("assetName"); }

                    this.handle = Guid.NewGuid();
                    this.assetName = assetName;
                }

                public Guid Handle { get { return handle; } }
                public string AssetName { get { return assetName; } }
            }

            private class Internal
            {
                private enum States
                {
                    Loading,

                    Loaded
                }

                /// <summary>
                /// All four dictionaries hold an entry for an asset name while a load for it is
                /// live; LoadAsync adds all four and Free removes all four together.
                /// </summary>
                private readonly IDictionary<string, ReplaySubject<Texture2D>> subjects = new Dictionary<string, ReplaySubject<Texture2D>>();
                private readonly IDictionary<string, int> referenceCounts = new Dictionary<string, int>();
                /// <summary>
                /// The token marks which load owns the entry, so a completion from an earlier,
                /// already freed load of the same name fails the Where check below.
                /// </summary>
                private readonly IDictionary<string, Guid> tokens = new Dictionary<string, Guid>();
                private readonly IDictionary<string, States> states = new Dictionary<string, States>();

                public IObservable<Texture2D> LoadAsync(string assetName)
                {
                    if (assetName == null) { throw new ArgumentNullException("assetName"); }

                    // Already live: add a reference and return the shared subject, which replays
                    // the texture if it has already arrived.
                    if (subjects.ContainsKey(assetName))
                    {
                        referenceCounts[assetName]++;
                        return subjects[assetName];
                    }

                    var token = Guid.NewGuid();
                    var subject = new ReplaySubject<Texture2D>();
                    subjects.Add(assetName, subject);
                    // Starts at 0 because the recursive call at the end adds this caller's
                    // reference: the first call leaves 1, and a second call for the name makes 2.
                    referenceCounts.Add(assetName, 0);
                    tokens.Add(assetName, token);
                    states.Add(assetName, States.Loading);

                    // Iterator methods cannot have out parameters, so the coroutine passes its
                    // texture out through this one-slot array.
                    var array = new Texture2D[1];
                    // Results arrive on the main thread and are dropped if the name was freed
                    // meanwhile; the state becomes Loaded before the texture is published, and
                    // Take(1) completes the subject after one value.
                    Observable
                        .FromCoroutine(() => LoadAsyncCoroutine(assetName, array))
                        .ObserveOnMainThread()
                        .Where(_ => tokens.ContainsKey(assetName) && tokens[assetName] == token)
                        .Do(_ => states[assetName] = States.Loaded)
                        .Select(_ => array[0])
                        .Take(1)
                        .SubscribeWithState(subject, (x, s) => s.OnNext(x), (e, s) => s.OnError(e), s => s.OnCompleted());

                    return LoadAsync(assetName);
                }

                private static IEnumerator LoadAsyncCoroutine(string assetName, Texture2D[] array)
                {
                    if (assetName == null) { throw new ArgumentNullException("assetName"); }
                    if (assetName == string.Empty) { throw new ArgumentException(); }
                    if (array == null) { throw new ArgumentNullException("array"); }
                    if (array.Length != 1) { throw new ArgumentException(); }

                    // A name missing from Storage's file table is only logged, and the coroutine
                    // then waits forever, so the subject never emits and the state stays Loading
                    // until freed.
                    if (!Singleton<Storage>.Instance.files.ContainsKey(assetName))
                    {
                        Debug.LogWarning("File \"" + assetName + "\" is not found.");
                        yield return new WaitWhile(() => true); // エラー発生を HACK
                    }

                    SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
                        int.MinValue,
                        AsyncLoadingManager.Category.AssetBundle,
                        assetName,
                        assetName,
                        AsyncLoadingManager.Option.None);

                    // Polls at each frame end until the manager no longer lists the request.
                    while (
                        SingletonBehaviour<AsyncLoadingManager>.Instance.IsExistRequest(
                            assetName,
                            assetName,
                            AsyncLoadingManager.Option.None))
                    {
                        yield return new WaitForEndOfFrame();
                    }

                    var texture = SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(
                        assetName,
                        assetName);

                    // A null texture also ends in an endless wait, so null is never published.
                    if (texture == null)
                    {
                        yield return new WaitWhile(() => true); // エラー発生を HACK
                    }

                    array[0] = texture;
                }

                /// <summary>
                /// An unknown name throws, as does a name whose last reference was already freed,
                /// since its entries are gone.
                /// </summary>
                public void Free(string assetName)
                {
                    if (!referenceCounts.ContainsKey(assetName)) { throw new ArgumentException(); }
                    referenceCounts[assetName]--;

                    if (referenceCounts[assetName] > 0) { return; }
                    if (!subjects.ContainsKey(assetName)) { throw new InvalidOperationException(); }
                    if (!tokens.ContainsKey(assetName)) { throw new InvalidOperationException(); }
                    if (!states.ContainsKey(assetName)) { throw new InvalidOperationException(); }

                    // Loading means no texture was delivered yet, so the pending request is
                    // cleared; Loaded clears the held data with the same int.MinValue passed to
                    // Request.
                    var state = states[assetName];
                    switch (state)
                    {
                        case States.Loading:
                            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(
                                assetName,
                                assetName,
                                AsyncLoadingManager.Option.None);
                            break;

                        case States.Loaded:
                            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(
                                int.MinValue,
                                assetName,
                                assetName);
                            break;

                        default:
                            throw new InvalidOperationException("Unexpected state: " + state);
                    }

                    // With the token gone, a later completion of this load fails the Where check
                    // in LoadAsync.
                    referenceCounts.Remove(assetName);
                    subjects.Remove(assetName);
                    tokens.Remove(assetName);
                    states.Remove(assetName);
                }
            }

            private readonly IDictionary<Guid, Status> statuses = new Dictionary<Guid, Status>();

            private readonly Internal @internal = new Internal();

            public IObservable<Texture2D> LoadAsync(string assetName, out Guid handle)
            {
                if (assetName == null) { throw new ArgumentNullException(); }
                if (assetName == string.Empty) { throw new ArgumentException(); }

                var status = new Status(assetName);
                handle = status.Handle;
                statuses[status.Handle] = status;
                return @internal.LoadAsync(assetName);
            }

            public void Free(Guid handle)
            {
                // Unknown or already freed handles are only logged, so a second Free of a handle
                // never reaches Internal.
                if (!statuses.ContainsKey(handle))
                {
                    Debug.LogWarning("Task is not found. (handle: " + handle + ")");
                    return;
                }

                @internal.Free(statuses[handle].AssetName);
                statuses.Remove(handle);
            }
        }

        /// <summary>
        /// One static instance, so every caller, including every External from AsInterface, shares
        /// the same reference counts.
        /// </summary>
        private static readonly Core core = new Core();

        public static IObservable<Texture2D> LoadAsync(string assetName, out Guid handle)
        {
            return core.LoadAsync(assetName, out handle);
        }

        public static void Free(Guid handle)
        {
            core.Free(handle);
        }

        public static ITextureLoader AsInterface()
        {
            return new External(LoadAsync, Free);
        }
    }
}
