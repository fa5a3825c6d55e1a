/*
 * Two groups of tests. The first chains the project's state-passing operators on Subjects and
 * Observable factories and logs every callback into a list. Each assertion therefore checks both
 * the values and the order in which callbacks and subscriber handlers run. The second drives
 * OnPointerLongDownAsObservable and OnPointerContinuousDownAsObservable by sending pointer down
 * and up events to a UIBehaviour and advancing frames. Seconds converts times to frame counts for
 * those runs.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Games.Tests.UniRx
{
    // The project's own operators (004_UniRx/src) as the game chains them on UniRx subjects.
    public class UniRxExtensionsTests
    {
        [Fact]
        public void CombineValuesPairsEveryValueWithTheGivenValues()
        {
            var source = new Subject<int>();
            var seen = new List<Tuple<int, string, long>>();
            // Each value becomes a Tuple of the value and both fixed arguments.
            source.CombineValues("card", 7L).Subscribe(seen.Add);

            source.OnNext(1);
            source.OnNext(2);

            Assert.Equal(new[] { Tuple.Create(1, "card", 7L), Tuple.Create(2, "card", 7L) }, seen);
        }

        [Fact]
        public void DoWithStateRunsItsCallbacksBeforePassingOn()
        {
            var source = new Subject<int>();
            var log = new List<string>();
            // Trace: the value callback logs before the subscriber gets 1, and the completion
            // callback logs before the subscriber's completed.
            source.DoWithState("s", (x, s) => log.Add("tap " + x + s), s => log.Add("done " + s))
                .Subscribe(x => log.Add("got " + x), () => log.Add("completed"));

            source.OnNext(1);
            source.OnCompleted();

            Assert.Equal(new[] { "tap 1s", "got 1", "done s", "completed" }, log);
        }

        [Fact]
        public void DoOnCompletedAndDoOnErrorWithStateSeeTheirState()
        {
            var log = new List<string>();
            var error = new InvalidOperationException("broken");

            // The completion callback gets both states and runs after the value and before the
            // subscriber's end. The error callback gets the error and its state before the
            // subscriber's error handler.
            Observable.Return(1).DoOnCompletedWithState2("a", 2, (a, b) => log.Add("completed " + a + b))
                .Subscribe(x => log.Add("got " + x), () => log.Add("end"));
            Observable.Throw<int>(error).DoOnErrorWithState("b", (e, s) => log.Add(e.Message + " " + s))
                .Subscribe(x => { }, e => log.Add("error " + e.Message));

            Assert.Equal(new[] { "got 1", "completed a2", "end", "broken b", "error broken" }, log);
        }

        [Fact]
        public void SelectWithStateMapsWithTheStateAndAnIndexFromZero()
        {
            var source = new Subject<string>();
            var plain = new List<string>();
            var indexed = new List<string>();
            source.SelectWithState(">", (x, s) => s + x).Subscribe(plain.Add);
            // The index counts from zero per subscription, so x gets 0 and y gets 1.
            source.SelectWithState2("a", "b", (x, s1, s2, i) => s1 + s2 + x + i).Subscribe(indexed.Add);

            source.OnNext("x");
            source.OnNext("y");

            Assert.Equal(new[] { ">x", ">y" }, plain);
            Assert.Equal(new[] { "abx0", "aby1" }, indexed);
        }

        [Fact]
        public void WhereWithStateKeepsTheValuesThePredicateAccepts()
        {
            var kept = new List<int>();
            var keptByIndex = new List<int>();
            Observable.Range(1, 6).WhereWithState(3, (x, limit) => x > limit).Subscribe(kept.Add);
            // With i % 2 == 0 the indexes 0, 2 and 4 are kept, which are the values 1, 3 and 5 of
            // Range(1, 6). The string state is not used.
            Observable.Range(1, 6).WhereWithState3(2, 0, "", (x, m, r, _, i) => i % m == r).Subscribe(keptByIndex.Add);

            Assert.Equal(new[] { 4, 5, 6 }, kept);
            Assert.Equal(new[] { 1, 3, 5 }, keptByIndex);
        }

        [Fact]
        public void SubscribeWithState4And5HandTheStatesInOrder()
        {
            var log = new List<string>();
            var error = new InvalidOperationException("e");
            // The value, then the error, each arrive with the four states in order: "1abcd" then
            // "eabcd". With five states, the completion handler gets the states and no value.
            Observable.Return(1).Concat(Observable.Throw<int>(error)).SubscribeWithState4("a", "b", "c", "d",
                (x, a, b, c, d) => log.Add(x + a + b + c + d),
                (e, a, b, c, d) => log.Add(e.Message + a + b + c + d));
            Observable.Return(2).SubscribeWithState5(1, 2, 3, 4, 5,
                (x, a, b, c, d, e) => log.Add("" + x + a + b + c + d + e),
                (a, b, c, d, e) => log.Add("done" + a + b + c + d + e));

            Assert.Equal(new[] { "1abcd", "eabcd", "212345", "done12345" }, log);
        }

        [Fact]
        public void AThrowingCallbackEndsTheStreamWithItsErrorAndDropsTheValue()
        {
            var boom = new InvalidOperationException("boom");
            var source = new Subject<int>();
            var results = new List<string>();
            void Watch(string name, IObservable<int> o) => o.Subscribe(x => results.Add(name + x), e => results.Add(name + " " + e.Message));

            // All three operators watch one subject. On 2 each callback throws, so each subscriber
            // gets boom as an error instead of the value, and 3 reaches none of them. After the
            // errors the subject has no observers left.
            Watch("select", source.SelectWithState(0, (x, s) => x == 2 ? throw boom : x));
            Watch("where", source.WhereWithState(0, (x, s) => x == 2 ? throw boom : true));
            Watch("do", source.DoWithState(0, (x, s) => { if (x == 2) throw boom; }));
            source.OnNext(1);
            source.OnNext(2);
            source.OnNext(3);

            Assert.Equal(new[] { "select1", "where1", "do1", "select boom", "where boom", "do boom" }, results);
            Assert.False(source.HasObservers);
        }

        [Fact]
        public void ACallbackThatThrowsOnTheEndReplacesHowTheStreamEnds()
        {
            var ends = new List<string>();
            // A throw in the error callback replaces the original error. A throw in the completion
            // callback turns completion into an error, so "completed" is never logged.
            Observable.Throw<int>(new Exception("original"))
                .DoOnErrorWithState(0, (e, s) => throw new Exception("from callback"))
                .Subscribe(x => { }, e => ends.Add(e.Message));
            Observable.Empty<int>()
                .DoOnCompletedWithState(0, s => throw new Exception("instead of completed"))
                .Subscribe(x => { }, e => ends.Add(e.Message), () => ends.Add("completed"));

            Assert.Equal(new[] { "from callback", "instead of completed" }, ends);
        }

        [Fact]
        public void ErrorsFromTheSourceArePassedOnAndDisposingStopsValues()
        {
            var source = new Subject<int>();
            var errors = new List<string>();
            var values = new List<int>();
            source.CombineValues(0).Subscribe(x => { }, e => errors.Add("combine"));
            source.SelectWithState(0, (x, s) => x).Subscribe(x => { }, e => errors.Add("select"));
            source.WhereWithState(0, (x, s) => true).Subscribe(x => { }, e => errors.Add("where"));
            // Only this subscription is disposed, so it sees 1 but not 2. The other three stay
            // subscribed and each gets the source error, in the order they subscribed.
            var subscription = source.DoWithState(0, (x, s) => { }).Subscribe(values.Add);

            source.OnNext(1);
            subscription.Dispose();
            source.OnNext(2);
            source.OnError(new Exception());

            Assert.Equal(new[] { 1 }, values);
            Assert.Equal(new[] { "combine", "select", "where" }, errors);
        }
    }

    // The pointer observables, fed pointer events through the engine stand-in's frame loop
    // (60 frames a second).
    public class PointerObservableTests : IDisposable
    {
        /// <summary>
        /// A bare UIBehaviour gives the pointer observables a component to hang on.
        /// </summary>
        sealed class Pressable : UIBehaviour { }

        readonly GameObject button;
        readonly Pressable target;

        public PointerObservableTests()
        {
            EngineLoop.Reset();
            button = new GameObject("button");
            target = button.AddComponent<Pressable>();
        }

        public void Dispose() { EngineLoop.Reset(); }

        /// <summary>
        /// Events go straight to the GameObject through ExecuteEvents, with no raycast.
        /// </summary>
        void Press() { ExecuteEvents.Execute(button, new PointerEventData(null), ExecuteEvents.pointerDownHandler); }
        void Release() { ExecuteEvents.Execute(button, new PointerEventData(null), ExecuteEvents.pointerUpHandler); }
        /// <summary>
        /// Converts seconds to frames at 60 a second, rounded: 0.9 s is 54 frames and 0.2 s is 12.
        /// </summary>
        static void Seconds(float s) { EngineLoop.RunFrames((int)Math.Round(s * 60)); }

        [Fact]
        public void LongDownFiresOnceAfterTheBorderAndNotForAShortPress()
        {
            int fired = 0;
            // The border is 1 s. A 0.5 s press and release fires nothing. A held press fires once
            // between 0.9 s and 1.1 s and does not fire again while held.
            target.OnPointerLongDownAsObservable(1f).Subscribe(_ => fired++);

            Press();
            Seconds(0.5f);
            Release();
            Seconds(2f);
            Assert.Equal(0, fired);

            Press();
            Seconds(0.9f);
            Assert.Equal(0, fired);
            Seconds(0.2f);
            Assert.Equal(1, fired);
            Seconds(2f);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void ContinuousDownReportsTheHeldTimeUntilRelease()
        {
            var held = new List<float>();
            // Values start at the 1 s border and come about every 0.2 s while held. Held for 1.5
            // s, that gives 2 or 3 values. The first lies between 1 and 1.25 s and the gaps
            // between 0.18 and 0.22 s, with nothing after Release.
            target.OnPointerContinuousDownAsObservable(1f, 0.2f).Subscribe(held.Add);

            Press();
            Seconds(0.9f);
            Assert.Empty(held);
            Seconds(0.6f);
            Release();
            int atRelease = held.Count;
            Seconds(1f);

            Assert.Equal(atRelease, held.Count);
            Assert.InRange(atRelease, 2, 3);
            Assert.InRange(held[0], 1f, 1.25f);
            for (int i = 1; i < held.Count; i++) Assert.InRange(held[i] - held[i - 1], 0.18f, 0.22f);
        }

        [Fact]
        public void DisposingOrDestroyingStopsThePointerObservables()
        {
            int fired = 0;
            bool completed = false;
            var subscription = target.OnPointerLongDownAsObservable(1f).Subscribe(_ => fired++);
            // Uses the default arguments. Destroying the button completes this stream.
            target.OnPointerContinuousDownAsObservable().Subscribe(_ => fired++, () => completed = true);

            Press();
            // The first subscription is disposed before its border, and the second stops when
            // Destroy takes effect. Two seconds of held press therefore fires neither, and the
            // second completes.
            subscription.Dispose();
            UnityEngine.Object.Destroy(button);
            Seconds(2f);

            Assert.Equal(0, fired);
            Assert.True(completed);
        }
    }
}
