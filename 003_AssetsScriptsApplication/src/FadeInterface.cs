/*
 * Holds the scene objects that the Fade singleton drives. Awake caches the wipe RawImage's
 * material and Start registers this component with Fade, so the material is ready before Fade can
 * use it. Each frame it advances Fade and applies the returned colors to the fade image and the
 * wipe.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.DesignPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application
{
    public class FadeInterface : MonoBehaviour
    {
        public Image FadeImage;

        public EMTransition WipeTransition;

        public Camera FadeCamera;

        public Canvas FadeCanvas;

        [System.NonSerialized]
        public Material WipeMaterial;

        public  List<Texture2D> WipeTextures = new List<Texture2D>();

        private void Awake()
        {
            WipeMaterial = WipeTransition.GetComponent<RawImage>().material;
        }

        private void Start()
        {
            Fade.Instance.Initialize(this);
        }

        private void Update()
        {
            var fader = Fade.Instance;
            fader.Update(Time.deltaTime);
            // One Color is reused for both queries. If only the wipe query succeeds, it receives
            // the wipe color.
            var value = new Color();
            if (fader.GetFade(ref value))
            {
                FadeImage.color = value;
            }

            if (fader.GetWipe(ref value))
            {
                // The wipe color's alpha drives both the transition threshold and the shader's
                // _Cutoff, so fade progress shows as the cut-off level.
                WipeTransition.threshold = value.a;
                WipeMaterial.color = value;
                WipeMaterial.SetFloat("_Cutoff", value.a);
            }
        }
    }
}
