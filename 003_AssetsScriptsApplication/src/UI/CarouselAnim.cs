/*
 * Slides a RectTransform horizontally from a to b, eased by the inspector curve, each frame until
 * normalized time reaches 1; DoKill cancels the latest run.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.UI
{
    public class CarouselAnim : MonoBehaviour
    {
        [SerializeField]
        private AnimationCurve curve;

        private IDisposable disposable;

        public void DoMoveX(RectTransform obj, float a, float b, float duration, Action onUpdate, Action onComplete)
        {
            var t = 0f;
            var start = Time.time;

            disposable = this.UpdateAsObservable()
                .TakeWhile(_ => t < 1f)
                .Subscribe(_ => {
                    t = Mathf.Clamp01((Time.time - start) / duration);
                    var delta = this.curve.Evaluate(t);
                    // Lerp by the eased delta, with y forced to 0: a=0, b=100 and delta 0.25 give
                    // x=25.
                    obj.anchoredPosition = new Vector2((1f - delta) * a + delta * b, 0);
                    onUpdate();
                },
                () => {
                    obj.anchoredPosition = new Vector2(b, 0);
                    onUpdate(); // last
                    onComplete();
                })
                .AddTo(this);
        }

        public void DoKill()
        {
            if (this.disposable != null)
            {
                // Cancels mid-run without calling onComplete.
                this.disposable.Dispose();
                this.disposable = null;
            }
        }
    }
}
