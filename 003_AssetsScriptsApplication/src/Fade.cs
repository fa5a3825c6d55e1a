/*
 * Runs full-screen fades and wipes in three independent priority slots, each tracked by a Setting.
 * Start resets a slot, shows either the fade image or the wipe object, and picks the wipe texture
 * and canvas render mode. Update advances every running slot by the frame delta, and GetFade and
 * GetWipe report the current color of a running slot of the matching type. Initialize must run
 * before Start or Update, because both dereference the FadeInterface. When a fade-in ends, the
 * overlays are hidden, and the fade camera is disabled once no slot is running.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Transision;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application
{
    public class Fade : Singleton<Fade>
    {
        public enum Priolity
        {
            Reset,

            Sequence,

            Game
        }

        public enum Type
        {
            Fade,

            Wipe,
        }

        public enum Direction
        {
            In,

            Out
        }

        private FadeInterface _fadeInterface;

        /// <summary>
        /// All three priorities are added here, so the ContainsKey checks in Start and SetColor
        /// pass for every enum value, and the indexer in IsRunning always finds its key.
        /// </summary>
        private readonly FastDictionary<Priolity, Setting> _setting =
            new FastDictionary<Priolity, Setting>(new PriolityEqualityComparer())
            {
                {Priolity.Reset, new Setting()},
                {Priolity.Sequence, new Setting()},
                {Priolity.Game, new Setting()}
            };

        public void Initialize(FadeInterface fade)
        {
            _fadeInterface = fade;
        }

        public void Update(float delta)
        {
            for (var i = 0; i < _setting.Values.Count; i++)
            {
                var setting = _setting.Values[i];
                if (!setting.IsRunning) continue;
                // Step is clamped to the range 0 to Duration. For example, with Duration 0.5, Step
                // 0.45 and delta 0.1, Step becomes 0.5 and the slot moves on to the finish check.
                // A zero Duration clamps Step to 0, and it still counts as finished.
                setting.Step += delta;

                setting.Step = Mathf.Clamp(setting.Step, 0, setting.Duration);
                if (setting.Step < setting.Duration) continue;
                // On the first frame that reaches Duration, only IsLastFrame is set. The slot
                // stays running for one more Update, so GetFade and GetWipe report the full end
                // color for a frame before it stops.
                if (setting.IsLastFrame)
                {
                    setting.Step = setting.Duration;
                    setting.IsRunning = false;
                    // Only a fade-in hides the overlays. A fade-out leaves them showing at alpha
                    // 1, so the screen stays covered.
                    if (setting.Direction != Direction.In) continue;
                    _fadeInterface.FadeImage.gameObject.SetActive(false);
                    _fadeInterface.WipeTransition.gameObject.SetActive(false);

                    // This slot is already marked as not running, so the count covers only the
                    // other slots; the camera is switched off only when none of them is running
                    // either.
                    if (CountRunningInstance(_setting) != 0) continue;
                    _fadeInterface.FadeCamera.enabled = false;
                }
                else
                {
                    setting.IsLastFrame = true;
                }
            }
        }

        /// <summary>
        /// Counts the settings whose IsRunning flag is set and throws on a null dictionary.
        /// </summary>
        private static int CountRunningInstance<TKey>(FastDictionary<TKey, Setting> dictionary)
        {
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            var settings = dictionary.Values;
            var count = 0;
            for (var i = 0; i < settings.Count; i++)
            {
                if (settings[i].IsRunning)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// StepColor is the start of the color blend. Start overwrites it, so a color set before
        /// Start is lost and one set after Start takes effect.
        /// </summary>
        public void SetColor(Priolity priolity, Color color)
        {
            if (_setting.ContainsKey(priolity))
            {
                var setting = _setting[priolity];
                setting.StepColor = color;
            }
        }

        public void Start(Priolity priolity, Type type, Direction dir, float duration, Color color, int textureNumber = 0)
        {
            if (_setting.ContainsKey(priolity))
            {
                _fadeInterface.FadeCamera.enabled = true;
                var setting = _setting[priolity];
                var isFade = type == Type.Fade;
                setting.Type = type;
                // This reads the old Step, Duration and TargetColor before the lines below reset
                // them. A fade restarts from the color currently on screen, while a wipe restarts
                // from the previous target color.
                setting.StepColor = isFade ? setting.ThreadshouldColor : setting.TargetColor;
                setting.Step = 0f;
                setting.IsRunning = true;
                setting.Duration = duration;
                setting.Direction = dir;
                setting.TargetColor = color;
                // A fade-out blends toward alpha 1, covering the screen, and a fade-in blends
                // toward alpha 0, revealing it.
                setting.TargetColor.a = dir == Direction.Out ? 1 : 0;
                // The upper bound is Count, so the index can equal Count. For example, with 3
                // textures a textureNumber of 5 becomes 3, the lookup below logs a warning and the
                // texture stays null. With an empty list, no texture is looked up.
                setting.WipeTextureNumber = Mathf.Clamp(textureNumber, 0, _fadeInterface.WipeTextures.Count);
                setting.IsLastFrame = false;
                _fadeInterface.FadeImage.gameObject.SetActive(isFade);
                _fadeInterface.WipeTransition.gameObject.SetActive(!isFade);

                Texture2D texture = null;
                if (_fadeInterface.WipeTextures.Count != 0)
                {
                    if (_fadeInterface.WipeTextures.Count > setting.WipeTextureNumber)
                    {
                        texture = _fadeInterface.WipeTextures[setting.WipeTextureNumber];
                    }
                    else
                    {
                        Debug.LogWarning("wipe texture not found." + setting.WipeTextureNumber);
                    }
                }

                // The Reset slot draws as an overlay above everything; the other slots render
                // through the fade camera.
                if (priolity == Priolity.Reset)
                {

                    _fadeInterface.FadeCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
                }
                else
                {

                    _fadeInterface.FadeCanvas.renderMode = RenderMode.ScreenSpaceCamera;
                    _fadeInterface.FadeCanvas.worldCamera = _fadeInterface.FadeCamera;
                }

                // The texture may be null here, which clears the gradation on both the transition
                // and the material.
                _fadeInterface.WipeTransition.gradationTexture = texture;
                _fadeInterface.WipeMaterial.SetTexture("_Gradation", texture);
            }
        }

        /// <summary>
        /// Unpacks the preset's type, direction, duration and color into the main Start overload.
        /// </summary>
        public void Start(Priolity priolity, TransisionAnimationPreset priset, int textureNumber = 0)
        {
            Start(priolity, priset.FadeType, priset.FadeDirection, priset.FadeDuration, priset.FadeColor,
                textureNumber);
        }

        /// <summary>
        /// Returns true while the transition is still running.
        /// </summary>
        public bool IsRunning(Priolity priolity)
        {
            return _setting[priolity].IsRunning;
        }

        /// <summary>
        /// The ref color is written only when true is returned; otherwise the caller's value is
        /// left unchanged.
        /// </summary>
        public bool GetFade(ref Color threadshould)
        {
            return GetThresholdColorByType(Type.Fade, ref threadshould);
        }

        public bool GetWipe(ref Color threadshould)
        {
            return GetThresholdColorByType(Type.Wipe, ref threadshould);
        }

        /// <summary>
        /// The first running slot of the requested type in the dictionary's value order wins; any
        /// other running slot of that type is ignored.
        /// </summary>
        private bool GetThresholdColorByType(Type type, ref Color thresholdColor)
        {
            var settings = _setting.Values;
            for (var i = 0; i < settings.Count; i++)
            {
                if (!settings[i].IsRunning || settings[i].Type != type) continue;
                thresholdColor = settings[i].ThreadshouldColor;
                return true;
            }

            return false;
        }

        private class PriolityEqualityComparer : IEqualityComparer<Priolity>
        {
            public bool Equals(Priolity x, Priolity y)
            {
                return x == y;
            }

            public int GetHashCode(Priolity obj)
            {
                return obj.GetHashCode();
            }
        }

        public class Setting
        {
            public Type Type;

            public Direction Direction;

            public bool IsRunning;

            public int WipeTextureNumber;

            public float Duration;

            public float Step;

            public Color StepColor;

            public Color TargetColor;

            public bool IsLastFrame;

            public Color ThreadshouldColor
            {
                // Blends from StepColor to TargetColor by progress. For example, from black at
                // alpha 0 toward black at alpha 1, with Step 0.25 and Duration 1, the result is
                // black at alpha 0.25.
                get { return Color.Lerp(StepColor, TargetColor, Threadshould); }
            }

            public float Threadshould
            {
                // Progress runs from 0 to 1. A zero Duration yields 1 at once, which also avoids
                // dividing by zero.
                get { return Math.Abs(Duration) < float.Epsilon ? 1.0f : Step / Duration; }
            }
        }
    }
}
