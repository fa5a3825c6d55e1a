/*
 * Tests start each tween through its static Begin, which writes the start value at once, then step
 * EngineLoop frames and read the target. A tween disables its own component when it is done, and
 * the tests use that as the finish signal. The timeline tests put a TimeLineLikeVisibility track
 * under an inactive root, fill the track's fields with Set, add a TimeLineLike and switch the root
 * on to start it. The frame counts assume 60 frames a second.
 */
using System.Collections.Generic;
using System.Reflection;
using Effect.TimeLineLike;
using UnityEngine;
using UnityEngine.UI;
using uTools;
using Xunit;

namespace Games.Tests.UI
{
    // The project's tweens (uTools/Tween.cs) and its timeline-like player (Effect/TimeLineLike) on
    // the frame loop, as the game starts them: they reach their end values and switch themselves off.
    public class TweenTests : System.IDisposable
    {
        public TweenTests()
        {
            EngineLoop.Reset();
        }

        public void Dispose()
        {
            EngineLoop.Reset();
        }

        // What a prefab's saved fields would hold.
        static void Set(object target, string field, object value)
        {
            // Reflection reaches private fields too. A wrong name makes GetField return null, and
            // SetValue then throws.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void APositionTweenWaitsItsDelayThenEndsOnItsTarget()
        {
            var go = new GameObject("panel", typeof(RectTransform));
            var rect = go.GetComponent<RectTransform>();

            var tween = uTweenPosition.Begin(go, new Vector3(0f, -100f, 0f), new Vector3(0f, 50f, 0f), 0.5f, 0.25f);

            Assert.Equal(new Vector2(0f, -100f), rect.anchoredPosition);
            // 12 frames (0.2 s) is still inside the 0.25 s delay, so the position has not moved.
            // At 30 frames the tween is under way.
            EngineLoop.RunFrames(12);
            Assert.Equal(new Vector2(0f, -100f), rect.anchoredPosition);
            EngineLoop.RunFrames(18);
            Assert.InRange(rect.anchoredPosition.y, -100f, 50f);
            Assert.True(EngineLoop.RunUntil(() => !tween.enabled, 60));
            Assert.Equal(new Vector2(0f, 50f), rect.anchoredPosition);
        }

        [Fact]
        public void ATextTweenCountsUpToItsEndRoundedToItsDigits()
        {
            var label = new GameObject("score", typeof(RectTransform)).AddComponent<Text>();

            // digits is set after Begin and still governs later frames. The end value 1234.56
            // prints as 1234.6. The reading after 10 frames is parsed as a float and must lie
            // between 1 and 1234.
            var tween = uTweenText.Begin(label, 0f, 1234.56f, 0.5f, 0f);
            tween.digits = 1;
            EngineLoop.RunFrames(10);
            var halfway = float.Parse(label.text);

            Assert.True(EngineLoop.RunUntil(() => !tween.enabled, 60));
            Assert.InRange(halfway, 1f, 1234f);
            Assert.Equal("1234.6", label.text);
        }

        [Fact]
        public void ATweenOfNoDurationJumpsToItsEndAtOnce()
        {
            var go = new GameObject("icon", typeof(RectTransform));

            // With zero duration, Begin writes the end value and disables the tween before
            // returning, with no frame run.
            var scale = uTweenScale.Begin(go, Vector3.zero, new Vector3(2f, 2f, 1f), 0f);
            var size = uTweenRect.Begin(go.GetComponent<RectTransform>(), Vector2.zero, new Vector2(30f, 40f), 0f, 0f);

            Assert.Equal(new Vector3(2f, 2f, 1f), go.transform.localScale);
            Assert.Equal(new Vector2(30f, 40f), go.GetComponent<RectTransform>().sizeDelta);
            Assert.False(scale.enabled);
            Assert.False(size.enabled);
        }

        [Fact]
        public void AVectorTweenInterpolatesItsOwnValue()
        {
            var go = new GameObject("camera target");

            // uTweenVector3 moves only its own value field, so the GameObject stays at the origin.
            // 30 frames runs past the 0.25 s duration.
            var tween = uTweenVector3.Begin(go, new Vector3(1f, 0f, 0f), new Vector3(3f, 4f, 0f), 0.25f, 0f);
            EngineLoop.RunFrames(30);

            Assert.Equal(new Vector3(3f, 4f, 0f), tween.value);
            Assert.Equal(Vector3.zero, go.transform.localPosition);
        }

        [Fact]
        public void ATimelineShowsEachTrackAtItsStartAndALimitedTrackHidesAfterItsTime()
        {
            var root = new GameObject("effect");
            root.SetActive(false);
            var target = new GameObject("flash");
            var trackObject = new GameObject("flash track");
            trackObject.transform.SetParent(root.transform);
            var track = trackObject.AddComponent<TimeLineLikeVisibility>();
            Set(track, "targetObject", target);
            Set(track, "visibileTime", 0.5f);
            // In limit mode the track hides its target visibileTime (0.5 s) after the track
            // starts.
            Set(track, "mode", TimeLineLikeVisibility.Mode.limit);
            var timeline = root.AddComponent<TimeLineLike>();
            timeline.timeLineLikeObjects = new List<TimeLineLike.TimeLineLikeObject>
            {
                new TimeLineLike.TimeLineLikeObject { targetTrack = track, startTime = 1f }
            };
            timeline.timeLineLikePlayableObjects = new List<TimeLineLike.TimeLineLikeObject>();
            timeline.timeLineLikeRemoveObjects = new List<TimeLineLike.TimeLineLikeObject>();

            root.SetActive(true);
            // Right after activation, the track that starts at 1 s is still inactive.
            Assert.False(trackObject.activeSelf);

            EngineLoop.RunUntil(() => trackObject.activeSelf, 120);
            // The track shows at a thisTime of 1 to 1.05, which allows about three frames of
            // slack. It hides again at 1.5 to 1.55, its start plus visibileTime.
            Assert.InRange(timeline.thisTime, 1f, 1.05f);
            Assert.True(target.activeSelf);

            EngineLoop.RunUntil(() => !trackObject.activeSelf, 120);
            Assert.InRange(timeline.thisTime, 1.5f, 1.55f);
            Assert.False(target.activeSelf);
        }

        [Fact]
        public void SkippingATimelineStartsTheTracksItPassed()
        {
            var root = new GameObject("effect");
            root.SetActive(false);
            var target = new GameObject("glow");
            target.SetActive(false);
            var trackObject = new GameObject("glow track");
            trackObject.transform.SetParent(root.transform);
            var track = trackObject.AddComponent<TimeLineLikeVisibility>();
            Set(track, "targetObject", target);
            var timeline = root.AddComponent<TimeLineLike>();
            timeline.timeLineLikeObjects = new List<TimeLineLike.TimeLineLikeObject>
            {
                new TimeLineLike.TimeLineLikeObject { targetTrack = track, startTime = 2f }
            };
            timeline.timeLineLikePlayableObjects = new List<TimeLineLike.TimeLineLikeObject>();
            timeline.timeLineLikeRemoveObjects = new List<TimeLineLike.TimeLineLikeObject>();
            root.SetActive(true);

            // Skip(2.5) jumps past the track's start at 2 s. The track is started with its own
            // thisTime at 0.5, the time already passed since its start.
            timeline.Skip(2.5f);

            Assert.True(trackObject.activeSelf);
            Assert.True(target.activeSelf);
            Assert.Equal(0.5f, track.thisTime);
        }
    }
}
