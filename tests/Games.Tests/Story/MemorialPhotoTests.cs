using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application.MemorialPhoto;
using Assets.Scripts.Application.MemorialPhoto.Gesture;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.UI;
using Games.Tests.Menus;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using PhotoFormat = Assets.Scripts.Application.MemorialPhoto.PhotoAlbum.PhotoAlbum.Format;

namespace Games.Tests.Story
{
    // A memorial photo as the photo screen's shutter takes one: the frame camera's picture saved
    // into the device's pictures and handed to its media scan. The photo screen entered with its
    // memorial's character, which touches move and zoom.
    public class MemorialPhotoTests
    {
        static SceneController placed;

        // The photo screen as its scene holds it, on a canvas that touches reach, under the main
        // camera; the character's prefab with its picture on the object that the gestures hold.
        static void Place(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name != "memorialphoto") return;
            new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
            new GameObject("events").AddComponent<EventSystem>();
            var model = new GameObject("model", typeof(RectTransform));
            model.SetActive(false);
            var picture = model.AddComponent<RawImage>();
            picture.rectTransform.sizeDelta = new Vector2(400, 600);
            var controller = model.AddComponent<ModelController>();
            Set(controller, "modelImage", picture);
            Set(controller, "moveAndSelect", model.GetComponent<MoveAndSelect>());
            Set(controller, "zoom", model.AddComponent<Zoom>());
            Set(controller, "_cachedTransform", picture.rectTransform);
            // The scene holds no character until one spawns.
            placed = new SceneBuilder().Apart<UIButton>().Build<SceneController>();
            placed.gameObject.AddComponent<Canvas>();
            placed.gameObject.AddComponent<GraphicRaycaster>();
            Set(placed, "modelPrefab", model);
            Set(placed, "currentController", null);
            Set(placed, "InitModelPositions", new System.Collections.Generic.List<Vector3> { Vector3.zero });
            foreach (var field in new[] { "modelPlace", "webcameraRectTransform", "uiRectTransform" })
                PuzzleWorld.Private<RectTransform>(placed, field).sizeDelta = new Vector2(1080, 1920);
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        [Fact]
        public void APhotoIsTakenAndKeptInThePictures()
        {
            GameStart.Ensure();
            EngineLoop.Reset();
            var frameObject = new GameObject("frame", typeof(RectTransform));
            frameObject.SetActive(false);
            frameObject.AddComponent<Camera>();
            frameObject.AddComponent<RawImage>().rectTransform.sizeDelta = new Vector2(64, 48);
            var frame = frameObject.AddComponent<FrameController>();
            frameObject.SetActive(true);
            var scene = new GameObject("photo").AddComponent<SceneController>();
            Set(scene, "frameController", frame);
            Set(scene, "snapshotFormat", PhotoFormat.PNG);
            Set(scene, "photoFileNamePrefix", "memorial_");
            EngineLoop.RunFrame();
            var before = PhotoAlbumDevice.Scanned.Count;

            scene.TakeSnapshot();

            // The picture is written on a worker thread: frames keep real time while it is.
            EngineLoop.Paced = true;
            try
            {
                Assert.True(EngineLoop.RunUntil(() => PhotoAlbumDevice.Scanned.Count > before, 120));
            }
            finally
            {
                EngineLoop.Paced = false;
            }
            var photo = PhotoAlbumDevice.Scanned.Last();
            Assert.StartsWith("memorial_", Path.GetFileName(photo));
            Assert.EndsWith(".png", photo);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(photo).Take(4));
        }

        [Fact]
        public void TheCharacterIsMovedByOneTouchsDragAndZoomedByTwoTouches()
        {
            using (new MenusWorld())
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                placed = null;
                using (OptionTests.Jump("memorialphoto", Place, scene => scene.SetJumpArg(MemorialPhotoArg.Create(MasterData.MemorialPhotoId))))
                {
                    Assert.True(EngineLoop.RunUntil(() => placed != null && placed.CurrentController != null && placed.CurrentController.ModelImage.enabled, 1200));
                    var character = placed.CurrentController;
                    var scale = character.Scale;

                    // One finger on the character, dragged by (50, -40) and lifted.
                    Input.TouchDown(0, new Vector2(10, 10));
                    EngineLoop.RunFrame();
                    Input.MoveTouch(0, new Vector2(60, -30));
                    EngineLoop.RunFrame();
                    Input.LiftTouch(0);
                    EngineLoop.RunFrames(2);
                    Assert.Equal(new Vector2(50, -40), character.CachedTransform.anchoredPosition);

                    // Two fingers on it spread from 100 to 200 apart: zoomed a tenth more, in place.
                    Input.TouchDown(0, new Vector2(0, -50));
                    Input.TouchDown(1, new Vector2(100, -50));
                    EngineLoop.RunFrame();
                    Input.MoveTouch(0, new Vector2(-50, -50));
                    Input.MoveTouch(1, new Vector2(150, -50));
                    EngineLoop.RunFrame();
                    Assert.Equal(scale + 0.1f, character.Scale, 4);
                    Assert.Equal(new Vector2(50, -40), character.CachedTransform.anchoredPosition);
                }
            }
        }
    }
}
