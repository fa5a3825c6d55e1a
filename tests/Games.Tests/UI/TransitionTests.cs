/*
 * Tests build the fade rig by hand and run the named presets through
 * TransisionAnimationController. The rig's GameObject stays inactive until every FadeInterface
 * field is set. RequestTransision returns whether a transition started. Fade.Instance.IsRunning
 * for the same Priolity turns false when the transition ends, and the tests wait on that.
 */
using Assets.Scripts.Application;
using Assets.Scripts.Application.Transision;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.UI
{
    // A screen transition as the game runs one: a preset of the shipped settings asset
    // (Resources/Animations) handed to the fade, which the fade rig's Update advances each frame.
    public class TransitionTests : System.IDisposable
    {
        readonly FadeInterface rig;

        public TransitionTests()
        {
            EngineLoop.Reset();
            // The fade rig of the game's common prefab: a camera, a canvas, the fade image and the
            // wipe.
            var go = new GameObject("fade");
            // Kept inactive while the fields are filled, so the rig is fully wired before it is
            // switched on.
            go.SetActive(false);
            rig = go.AddComponent<FadeInterface>();
            rig.FadeCamera = go.AddComponent<Camera>();
            rig.FadeCanvas = go.AddComponent<Canvas>();
            rig.FadeImage = new GameObject("image", typeof(RectTransform)).AddComponent<Image>();
            var wipe = new GameObject("wipe", typeof(RectTransform));
            wipe.AddComponent<RawImage>();
            rig.WipeTransition = wipe.AddComponent<EMTransition>();
            go.SetActive(true);
            // One frame after activation, so the rig has run once before any test asks for a
            // transition.
            EngineLoop.RunFrame();
        }

        public void Dispose()
        {
            EngineLoop.Reset();
        }

        [Fact]
        public void TheDefaultPresetsCoverTheScreenAndUncoverItAgain()
        {
            var controller = new GameObject("transition").AddComponent<TransisionAnimationController>();

            controller.SetTransisionAnimation("NormalOut");
            Assert.True(controller.RequestTransision(Fade.Priolity.Sequence));
            var start = Time.time;
            Assert.True(EngineLoop.RunUntil(() => !Fade.Instance.IsRunning(Fade.Priolity.Sequence), 120));

            // NormalOut must take between 0.3 and 0.36 seconds of Time.time. It ends with an
            // opaque black image left active.
            Assert.InRange(Time.time - start, 0.3f, 0.36f);
            Assert.Equal(new Color(0f, 0f, 0f, 1f), rig.FadeImage.color);
            Assert.True(rig.FadeImage.gameObject.activeSelf);

            controller.SetTransisionAnimation("NormalIn");
            Assert.True(controller.RequestTransision(Fade.Priolity.Sequence));
            Assert.True(EngineLoop.RunUntil(() => !Fade.Instance.IsRunning(Fade.Priolity.Sequence), 120));

            // NormalIn brings alpha back to 0 and switches off both the image and the fade camera.
            Assert.Equal(0f, rig.FadeImage.color.a);
            Assert.False(rig.FadeImage.gameObject.activeSelf);
            Assert.False(rig.FadeCamera.enabled);
        }

        [Fact]
        public void AControllerWithoutAPresetStartsNoTransition()
        {
            var controller = new GameObject("transition").AddComponent<TransisionAnimationController>();

            // With no preset set, RequestTransision returns false and nothing runs under
            // Priolity.Game.
            Assert.False(controller.RequestTransision(Fade.Priolity.Game));
            Assert.False(Fade.Instance.IsRunning(Fade.Priolity.Game));
        }
    }
}
