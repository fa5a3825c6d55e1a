/*
 * Plays an opening size animation on a window. Start looks up a named preset, shrinks the
 * RectTransform to the preset's start size along the chosen axes, and builds a reusable DOTween
 * tween back to the original size. While the tween runs, a RectMask2D clips the content and an
 * invisible overlay child on a high-order canvas catches raycasts, blocking clicks underneath;
 * both are switched off on completion. OnEnable replays the tween from the start, OnDisable pauses
 * it and OnDestroy kills it, each only once Start has built it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.UI
{
    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public class UIShowWindowAnimation : MonoBehaviour
    {
        private RectTransform _rectTransform;
        /// <summary>
        /// The RectTransform is fetched on first access and cached.
        /// </summary>
        public RectTransform rectTransform { get { return _rectTransform ?? (_rectTransform = GetComponent<RectTransform>()); } }

        [SerializeField, ShowWindowPresetPulldown()]
        private string showWindowAnimation;
        private ShowWindowPreset showWindowPreset;
        private Tweener tween;
        private RectMask2D rectMask2D;
        private GameObject buttonInvalidObject;

        void Start()
        {
            if (!string.IsNullOrEmpty(showWindowAnimation))
            {
                showWindowPreset = ShowWindowPresetSettings.Instance[showWindowAnimation];
            }

            if (showWindowPreset == null)
            {
                // With no preset the component disables itself; tween stays null, so the enable
                // and disable handlers do nothing.
                enabled = false;
                return;
            }

            CreateButtonInvalidObject();

            rectMask2D = GetComponent<RectMask2D>();
            if (rectMask2D == null)
            {
                rectMask2D = gameObject.AddComponent<RectMask2D>();
            }

            // The size captured before shrinking becomes the tween's target.
            Vector2 originalSize = rectTransform.sizeDelta;

            switch (showWindowPreset.mode)
            {
                case ShowWindowPreset.Mode.WidthAndHeigth:
                    rectTransform.sizeDelta = showWindowPreset.startWidthHeight;
                    break;
                // Width mode animates only the width and keeps the original height; Heigth mode
                // does the reverse.
                case ShowWindowPreset.Mode.Width:
                    rectTransform.sizeDelta = new Vector2(showWindowPreset.startWidthHeight.x, originalSize.y);
                    break;
                case ShowWindowPreset.Mode.Heigth:
                    rectTransform.sizeDelta = new Vector2(originalSize.x, showWindowPreset.startWidthHeight.y);
                    break;
            }

            tween = rectTransform.DOSizeDelta(originalSize, showWindowPreset.duration);
            if (showWindowPreset.speedBase)
            {
                // When speed-based, DOTween treats duration as units per second rather than
                // seconds.
                tween.SetSpeedBased();
            }
            tween.SetEase(showWindowPreset.animationCurve);
            // Keeping the tween alive after completion lets OnEnable restart it instead of
            // rebuilding it.
            tween.SetAutoKill(false);
            tween.OnComplete(() => OnTweenComplete());
        }

        private void CreateButtonInvalidObject()
        {
            buttonInvalidObject = new GameObject("ButtonInvalidObject");

            // A new GameObject has only a Transform, so a RectTransform is added here.
            var rect = buttonInvalidObject.GetComponent<RectTransform>();
            if (rect == null)
            {
                rect = buttonInvalidObject.gameObject.AddComponent<RectTransform>();
            }
            rect.SetParent(transform, false);

            var canvas = buttonInvalidObject.AddComponent<Canvas>();
            // Override sorting with order 10000 on the "Over" layer draws the blocker above
            // sibling canvases.
            canvas.overrideSorting = true;
            canvas.sortingLayerName = "Over";
            canvas.sortingOrder = 10000;

            var image = buttonInvalidObject.AddComponent<Image>();
            // The image is fully transparent but still a graphic that raycasts hit, so it swallows
            // clicks invisibly.
            image.color = new Color(1, 1, 1, 0);
            // A nested canvas with its own sorting needs its own GraphicRaycaster to receive
            // pointer events.
            buttonInvalidObject.AddComponent<GraphicRaycaster>();

            // With stretched anchors, sizeDelta 200 extends the blocker 100 units past each edge
            // of the window.
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.one;
            rect.sizeDelta = new Vector2(200, 200);
        }

        private void OnTweenComplete()
        {
            rectMask2D.enabled = false;
            buttonInvalidObject.SetActive(false);
        }

        void OnEnable()
        {
            // On the first enable this runs before Start, so tween is still null and the method
            // returns.
            if (tween == null)
            {
                return;
            }
            tween.Restart(true);
            rectMask2D.enabled = true;
            buttonInvalidObject.SetActive(true);
        }

        void OnDisable()
        {
            if (tween == null)
            {
                return;
            }
            tween.Pause();
        }

        void OnDestroy()
        {
            if (tween == null)
            {
                return;
            }
            tween.Kill();
        }
    }
}
