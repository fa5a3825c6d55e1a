using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application.MemorialPhoto;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using PhotoFormat = Assets.Scripts.Application.MemorialPhoto.PhotoAlbum.PhotoAlbum.Format;

namespace Games.Tests.Story
{
    // A memorial photo as the photo screen's shutter takes one: the frame camera's picture saved
    // into the device's pictures and handed to its media scan.
    public class MemorialPhotoTests
    {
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
    }
}
