/*
 * Fades every CanvasGroup in targets toward a target alpha at a fixed rate. Alpha holds the
 * clamped target, and Update moves the private currentAlpha one step toward it each frame. The
 * subscription made in Awake writes each value of currentAlpha to the groups. SetImmediate jumps
 * straight to the target instead.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.UI
{
    /// <summary>
    /// フェード処理
    /// </summary>
    public class AlphaFadeController : MonoBehaviour
    {
        [SerializeField]
        private List<CanvasGroup> targets = new List<CanvasGroup>();

        [SerializeField]
        private float alpha = 1.0f;

        /// <summary>
        /// Starts at 1, the same as the default of alpha, so with default settings no fade runs at
        /// start.
        /// </summary>
        private readonly FloatReactiveProperty currentAlpha = new FloatReactiveProperty(1.0f);

        [SerializeField]
        private float unitDuration = 0.2f;

        /// <summary>
        /// 適用されているCanvasGroupリスト
        /// </summary>
        public List<CanvasGroup> Targets
        {
            get { return this.targets; }
        }

        /// <summary>
        /// 対象に設定するアルファ値
        /// </summary>
        public float Alpha
        {
            get { return this.alpha; }
            // Clamped to 0..1, so 1.5 becomes 1 and -0.2 becomes 0.
            set { this.alpha = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// 現在のアルファ値
        /// </summary>
        private float CurrentAlpha
        {
            get { return this.currentAlpha.Value; }
            set { this.currentAlpha.Value = value; }
        }

        /// <summary>
        /// フェードの時間単位
        /// </summary>
        private float UnitDuration
        {
            get { return this.unitDuration; }
        }

        private void Awake()
        {
            // AddTo ties the subscription to this component, so it ends when the component is
            // destroyed.
            this.OnChangeCurrentAlphaAsObservable().Subscribe(a =>
            {
                foreach (var canvasGroup in this.Targets)
                {
                    // Unity's bool conversion skips list entries that are unassigned or destroyed.
                    if (canvasGroup)
                    {
                        canvasGroup.alpha = a;
                    }
                }
            }).AddTo(this);
        }

        private void Update()
        {
            if (Mathf.Approximately(this.Alpha, this.CurrentAlpha))
            {
                return;
            }

            // The step is the share of the full 0..1 range that fits in one frame. With
            // unitDuration 0.2 and a frame of about 0.0167 s, unit is about 0.083, so a fade from
            // 0 to 1 takes about 12 frames.
            var unit = Time.deltaTime / this.UnitDuration;
            var calc = this.CurrentAlpha;
            if (calc < this.Alpha)
            {
                // Min and Max stop the step at the target, so it never overshoots and the
                // Approximately check above ends the fade.
                calc = Mathf.Min(calc + unit, this.Alpha);
            }
            else
            {
                calc = Mathf.Max(calc - unit, this.Alpha);
            }

            this.CurrentAlpha = calc;
        }

        /// <summary>
        /// Once both values match, Update returns early and no further steps run.
        /// </summary>
        public void SetImmediate()
        {
            this.CurrentAlpha = this.Alpha;
        }

        #region Observable

        private System.IObservable<float> OnChangeCurrentAlphaAsObservable()
        {
            return this.currentAlpha.AsObservable();
        }

        #endregion Observable
    }
}
