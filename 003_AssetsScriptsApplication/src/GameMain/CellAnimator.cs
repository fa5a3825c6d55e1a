/*
 * Animates a cell image by stepping through a Pattern's sprite indices, cross-fading two Image
 * layers over a base image, while a second coroutine pulses an overlay image in and out. HOTween
 * tweens the public fields fadeValue and overlayValue by name, and the update callbacks copy those
 * values into image alpha through the shared fadeColor. Both loops read patternList[patternIndex]
 * on each pass, so a changed patternIndex takes effect at the next frame or pulse. The
 * serializable classes above only hold inspector settings for these loops.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using Holoville.HOTween;

namespace Assets.Scripts.Application.GameMain
{
    [Serializable]
    public class HeartBeat
    {
        public float duration;
        public float interval;
        public float scaleRatio;
        public AnimationCurve curve;

        public HeartBeat()
        {
            duration = 0.1f;
            interval = 0.3f;
            scaleRatio = 1f;
            curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        }
    }

    [Serializable]
    public class Overlay
    {
        /// <summary>
        /// オーバーレイのスプライトのインデックス.
        /// </summary>
        public int index;

        /// <summary>
        /// オーバーレイの表示間隔.
        /// </summary>
        public float interval;
    }

    /// <summary>
    /// Each entry of pattern is an index into CellAnimator.sprites; interval is the seconds between
    /// frames and fadeDuration the length of each cross-fade.
    /// </summary>
    [Serializable]
    public class Pattern
    {
        /// <summary>
        /// 「0 : 淡く光る白」「1 : （黒いもや）」を指定する.
        /// </summary>
        public Overlay overlay;

        /// <summary>
        /// パターン.
        /// </summary>
        public int[] pattern;

        /// <summary>
        /// 切り替え間隔.
        /// </summary>
        public float interval = 0.05f;

        /// <summary>
        /// フェード.
        /// </summary>
        public float fadeDuration = 0.01f;

        /// <summary>
        /// 拡縮.
        /// </summary>
        public HeartBeat beat = new HeartBeat();
    }

    /// <summary>
    /// アメーバの演出制御.
    /// </summary>
    public class CellAnimator : MonoBehaviour
    {
        public Image baseRender;

        public Image[] render;
        
        public Image overRender;

        public Sprite[] sprites;

        public Pattern[] patternList;

        public int patternIndex = 0;

        /// <summary>
        /// Starts at 1 so that the first frame's base image uses pattern[(1 - 1) % n], which is
        /// pattern[0], while the incoming layer gets pattern[1].
        /// </summary>
        int index = 1;

        [HideInInspector] public float fadeValue = 0f;

        [HideInInspector] public float overlayValue = 0f;

        Color fadeColor = Color.white;

        IEnumerator Start()
        {
            StartCoroutine(Overlay());

            while (true)
            {
                // For a four-entry pattern with index 5, the base shows pattern[0] (4 % 4) and
                // render[1] gets pattern[1] (5 % 4).
                var animLength = patternList[patternIndex].pattern.Length;

                baseRender.sprite = sprites[patternList[patternIndex].pattern[(index - 1) % animLength]];
                // Odd indices load render[1] and even ones load render[0], so the two layers
                // alternate as the incoming frame.
                render[index % 2].sprite = sprites[patternList[patternIndex].pattern[index % animLength]];

                CrossFade();

                // The wait uses the pattern's interval, so a pattern whose interval is shorter
                // than its fadeDuration starts the next cross-fade before the current one has
                // finished.
                yield return YieldCache.WaitForSeconds(patternList[patternIndex].interval);

                index++;
            }
        }

        /// <summary>
        /// 切り替え用.
        /// </summary>
        void CrossFade()
        {
            baseRender.enabled = true;
            // Only the layer that is about to fade in stays enabled, and the base image shows the
            // previous frame underneath it while its alpha rises.
            render[0].enabled = (index % 2) == 0;
            render[1].enabled = (index % 2) == 1;
            
            // NOTE : 不透明度を0～1に変化させる.
            HOTween.To(this, patternList[patternIndex].fadeDuration, new TweenParms()
              .Prop("fadeValue", index % 2)
              .Ease(EaseType.Linear)
              .OnUpdate(HandleTweenCallback)
              .OnComplete(
                delegate (){
                    // After the tween finishes, the incoming layer stays enabled and the base
                    // image is hidden until the next CrossFade turns it back on.
                    render[0].enabled = (index % 2) == 0;
                    render[1].enabled = (index % 2) == 1;
                    baseRender.enabled = false;

                }));
        }

        /// <summary>
        /// Drives fadeValue toward index % 2: at 1, render[1] becomes opaque and render[0] clear,
        /// and at 0 the reverse happens, so the two alphas always add up to 1.
        /// </summary>
        void HandleTweenCallback()
        {
            fadeColor.a = 1f - fadeValue;
            render[0].color = fadeColor;
            // fadeColor is a struct, so each assignment to color copies the current alpha, and
            // reusing the same field for both layers is fine.
            fadeColor.a = fadeValue;
            render[1].color = fadeColor;

        }

        void OnCompleteOverlayFade()
        {
            // Second half of a pulse: it fades overlayValue back to 0 over half of the overlay
            // interval.
            var param = patternList[patternIndex].overlay;
            // NOTE : 不透明度を1～0に変化させる.
            HOTween.To(this, param.interval * 0.5f, new TweenParms()
              .Prop("overlayValue", 0)
              .Ease(EaseType.Linear)
              .OnUpdate(OnUpdateOverlayFade));
        }

        /// <summary>
        /// Shares fadeColor with HandleTweenCallback, but each callback sets the alpha before it
        /// assigns a color, so neither one reads the other's value.
        /// </summary>
        void OnUpdateOverlayFade()
        {
            fadeColor.a = overlayValue;
            overRender.color = fadeColor;
        }

        IEnumerator Overlay()
        {
            while (true)
            {
                // A zero overlay interval turns the pulse off: the overlay image is hidden and the
                // coroutine ends, and this class does not start it again.
                if (!Mathf.Approximately(patternList[patternIndex].overlay.interval, 0))
                {
                    var param = patternList[patternIndex].overlay;
                    overRender.sprite = sprites[param.index];

                    // NOTE : 不透明度を0～1に変化させる.
                    HOTween.To(this, param.interval * 0.5f, new TweenParms()
                      .Prop("overlayValue", 1)
                      .Ease(EaseType.Linear)
                      .OnUpdate(OnUpdateOverlayFade)
                      .OnComplete(OnCompleteOverlayFade));
                    // A rise tween of interval / 2 is chained to a fall tween of interval / 2, so
                    // each pulse lasts exactly one interval; for 0.8 s that is 0.4 s up and 0.4 s
                    // down.
                    yield return YieldCache.WaitForSeconds(param.interval);
                }
                else
                {
                    if (overRender != null)
                    {
                        overRender.sprite = null;
                        overRender.enabled = false;
                    }
                    
                    break;
                }
            }
        }
    }
}
