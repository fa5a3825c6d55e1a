/*
 * Shows one banner texture in a serialized RawImage: Load passes the image, resource and this
 * component to a TextureLoader, and Unload blanks the image.
 */
using System;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Gacha;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Random = System.Random;

namespace Assets.Scripts.Application.Menu.Notify
{
    public class NotifyBannerNode : MonoBehaviour
    {
        [SerializeField]
        private RawImage rawImage;

        private readonly TextureLoader loader = new TextureLoader();

        public void Load(MenuResourceManager.TextureResource res)
        {
            loader.Load(rawImage, res, this);
        }

        public void Unload()
        {
            // Only the shown reference is dropped here; the resource itself is released by the
            // carousel that holds it.
            rawImage.texture = null;
            rawImage.enabled = false;
        }
    }
}
