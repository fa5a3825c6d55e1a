/*
 * Tweens one camera value from its current value to a target along an AnimationCurve over a given
 * number of seconds. The value is either the transform's local X position or the Camera's
 * orthographic size. Initialize ends any running tween through Clear, captures the start value,
 * converts the target and starts the MoveTo coroutine. The coroutine writes a value each frame and
 * snaps to the target at the end. It then fires the end callback once and destroys this component,
 * so an instance is used for one run unless Initialize is called again before it ends.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class CameraCurvePlayer : MonoBehaviour
    {
        private Transform _cachedTransform;
        private Camera _cachedCamera;

        private float start;
        private float to;
        private AnimationCurve curve;
        private float second;
        private float delta;
        private Action onEndCallback;

        private Coroutine coroutine;

        private Transform CachedTransform
        {
            get { return _cachedTransform ?? (_cachedTransform = transform); }
        }

        private Camera CachedCamera
        {
            get { return _cachedCamera ?? (_cachedCamera = GetComponent<Camera>()); }
        }

        public enum TargetParam
        {
            LocalPositionX,
            OrthographicSize,
        }

        public TargetParam Target {get; private set;}

        public void Initialize(TargetParam target, float to, float pixelToUnits, AnimationCurve curve, float second, Action onEndCallback)
        {
            // Clear also fires the previous run's end callback, so a tween that gets replaced
            // still reports that it ended.
            Clear();

            Target = target;
            start = GetCurrentValue(target);
            // For LocalPositionX the target is given in pixels and divided by pixelToUnits, so 320
            // with 100 pixels per unit gives 3.2; OrthographicSize uses the value as given.
            this.to = GetTargetValue(target, to, pixelToUnits);

            // The keys are copied so later edits to the caller's curve don't change a tween that
            // is already running.
            this.curve = new AnimationCurve(curve.keys);
			this.second = second;
            this.delta = 0.0f;
            this.onEndCallback = onEndCallback;

            coroutine = StartCoroutine(MoveTo());
        }

        public void Clear()
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
                coroutine = null;
            }

            if (onEndCallback != null)
            {
                onEndCallback();
                onEndCallback = null;
            }
        }

        private IEnumerator MoveTo()
        {
            // Time is added after the yield, so the first frame shows the curve at 0; when second
            // is zero or less the loop is skipped and the value jumps straight to the target.
            while (delta < second)
            {
                var v = Mathf.Lerp(start, to, curve.Evaluate(Mathf.Clamp01(delta/second)));
                UpdateValue(v);
                yield return null;
                delta += Time.deltaTime;
            }
            UpdateValue(to);

            coroutine = null;

            if (onEndCallback != null)
            {
                onEndCallback();
                onEndCallback = null;
            }

            Destroy(this);
        }

        private float GetCurrentValue(TargetParam target)
        {
            switch (target)
            {
                    case TargetParam.LocalPositionX:
                        return CachedTransform.localPosition.x;
                    case TargetParam.OrthographicSize:
                        return CachedCamera.orthographicSize;
            }
            return 0.0f;
        }

        private float GetTargetValue(TargetParam target, float v, float pixelToUnits)
        {
            switch (target)
            {
                case TargetParam.LocalPositionX:
                    return v/pixelToUnits;
                case TargetParam.OrthographicSize:
                    return v;
            }
            return v;
        }

        private void UpdateValue(float v)
        {
            switch (Target)
            {
                case TargetParam.LocalPositionX:
                    var p = CachedTransform.localPosition;
                    CachedTransform.localPosition = new Vector3(v, p.y, p.z);
                    break;
                case TargetParam.OrthographicSize:
                    CachedCamera.orthographicSize = v;
                    break;
            }
        }
    }
}
